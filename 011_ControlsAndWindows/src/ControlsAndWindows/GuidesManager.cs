/*
 * Builds the reference-data browser: a tree of GuidesNode objects for map points, volumes,
 * airways, routes, fleet, companies and other directories, and a keyed set of ListViewHandler
 * objects that define the columns and fill the rows for each directory. CreateListViewHandlers
 * must run before GetGuidesNodes, because every node fetches its handlers from _listViewHandlers
 * by string key and a missing key throws. Each handler has a twin under its key plus "2" for merge
 * mode, where rows are CompareResults pairs: one method fills a row from the first object and
 * another from the second. Airway group nodes follow Manager.Map.Airways through per-airway event
 * subscriptions, whose handlers rebuild or recount the nodes in _airwaysTreeNodes.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using BaseCommonLibrary;
using ControlsAndWindows.Common;
using ZENDALOR;

namespace ControlsAndWindows
{
  /// <summary>
  /// Этот класс управляет наполнением объектами справочной информации
  /// </summary>
  public class GuidesManager
  {
    #region Свойства и поля

    /// <summary>
    /// Tree-node forms of the two airway group nodes made in GetGuidesNodes.
    /// CompleteAirwayTreeNodes and the airway change handlers walk only this list, so it is cleared
    /// and refilled on every GetGuidesNodes call. Each entry's Tag holds its GuidesNode.
    /// </summary>
    protected readonly List<TreeNode> _airwaysTreeNodes = new List<TreeNode>();
    /// <summary>
    /// Tree that shows the guide nodes. UpdateNodeText suspends its layout, the airway handlers
    /// pass it to GuiUtils.BeginInvoke, and CompleteAirwayTreeNodes saves and restores its
    /// SelectedNode, so it must be assigned before any of those methods run.
    /// </summary>
    protected TreeView _guidesTreeView;
    /// <summary>
    /// Read by CompleteAirwayGuidesNode, CompleteAirwayTreeNode and GetListViewItemKeyByCR.
    /// GetGuidesNodes takes its own mergeMode argument and never writes this field, so MergeMode
    /// has to be set to the same value first. Otherwise airway groups built for merge mode are
    /// still filled from the live map.
    /// </summary>
    protected bool _mergeMode = false;

    public TreeView GuidesTreeView
    {
      get { return _guidesTreeView; }
      set { _guidesTreeView = value; }
    }

    public bool MergeMode
    {
      get { return _mergeMode; }
      set { _mergeMode = value; }
    }

    /// <summary>
    /// Sets Visible on the column whose Name equals columnName exactly (ordinal, case-sensitive) in
    /// every handler in the dictionary, merge twins included. Handlers that lack the column are
    /// skipped, so an unknown name changes nothing.
    /// </summary>
    public void SetColumnVisibleInListViewHandlers(bool visible, string columnName)
    {
      foreach (var item in _listViewHandlers)
      {
        List<ColumnHeaderInfo> columns = item.Value.Columns;
        ColumnHeaderInfo columnHeaderInfo = columns.Find(c => c.Name == columnName);
        if (!(object.ReferenceEquals(null, columnHeaderInfo) == true)) columnHeaderInfo.Visible = visible;
      }
    }
    /// <summary>
    /// Chooses which of the four image columns from GetImageColumns are shown. Checked mode wins:
    /// with checkedMode true only CheckBoxes is visible, whatever mergeMode is. With both flags
    /// false, SelectionImage and ValidateImage show and MergeDecisionImage hides. With checkedMode
    /// false and mergeMode true, only MergeDecisionImage shows.
    /// </summary>
    public void UpdateImageColumnsVisibleInListViewHandlers(bool mergeMode, bool checkedMode)
    {
      SetColumnVisibleInListViewHandlers(checkedMode, "CheckBoxes");
      SetColumnVisibleInListViewHandlers(!checkedMode && !mergeMode, "SelectionImage");
      SetColumnVisibleInListViewHandlers(!checkedMode && !mergeMode, "ValidateImage");
      SetColumnVisibleInListViewHandlers(checkedMode ? false : mergeMode, "MergeDecisionImage");
    }

    public List<TreeNode> AirwaysTreeNodes { get { return _airwaysTreeNodes; } }

    /// <summary>
    /// Comparison results that merge-mode nodes in GetGuidesNodes use as their item lists instead
    /// of the live map and directory lists. They are read when GetGuidesNodes(true) runs, so they
    /// must be set first; a null list is passed on to the node as it is.
    /// </summary>
    public List<CompareResults<MapPoint>> MapPointsCRList { get; set; }
    public List<CompareResults<AirspaceVolume>> MapVolumesCRList { get; set; }
    public List<CompareResults<Airway>> MapAirwaysCRList { get; set; }
    public List<CompareResults<FlightRoute>> MapRoutesCRList { get; set; }
    public List<CompareResults<Company>> CompaniesCRList { get; set; }
    public List<CompareResults<Fleet>> FleetCRList { get; set; }
    public List<CompareResults<AircraftType>> TypesCRList { get; set; }

    #endregion // Свойства и поля

    #region Создать список GuidesNode для заполнения доступных справочников

    /// <summary>
    /// Builds the root nodes in display order: the three map roots, then routes, then the
    /// frequencies and call letters node (normal mode only), then fleet, companies and aircraft
    /// types, then the remaining directories (normal mode only). In normal mode the nodes list live
    /// collections such as Manager.Map.Points. In merge mode the map children, routes, fleet,
    /// companies and types list the CompareResults lists instead, and their filters test the
    /// objects inside each pair. As a side effect the method rebuilds _airwaysTreeNodes and, when
    /// MergeMode is false, subscribes to every airway it places under the airway groups.
    /// </summary>
    public virtual List<GuidesNode> GetGuidesNodes(bool mergeMode)
    {
      List<GuidesNode> result = new List<GuidesNode>();

      // The three map roots always carry the full live map lists and no filter, even in merge
      // mode, and they are read-only. Filtering by type is done by their child nodes, which the
      // loops below add.
      GuidesNode mapPoints = new GuidesNode(ZENDALOR.Manager.Map.Points, null,
        _listViewHandlers["MapPoints"], typeof(AirspaceElement), null, "Точки",
        _listViewHandlers["MapPoints2"], false, null) { ReadOnly = true };
      result.Add(mapPoints);

      GuidesNode mapVolumes = new GuidesNode(ZENDALOR.Manager.Map.Volumes, null,
        _listViewHandlers["MapVolumes"], typeof(AirspaceElement), null, "Зоны",
        _listViewHandlers["MapVolumes2"], false, null) { ReadOnly = true };
      result.Add(mapVolumes);

      GuidesNode mapAirways = new GuidesNode(ZENDALOR.Manager.Map.Airways, null,
        _listViewHandlers["MapAirways"], typeof(AirspaceElement), null, "Трассы",
        _listViewHandlers["MapAirways"], false, null) { ReadOnly = true };
      result.Add(mapAirways);

      // Only the three map roots are flagged NotDisplay, and only in merge mode. Their children,
      // added below, still receive the CompareResults lists.
      if (mergeMode == true)
      {
        mapPoints.NotDisplay = true;
        mapVolumes.NotDisplay = true;
        mapAirways.NotDisplay = true;
      }

      // One child per FacilityType except Coordinate. The cast requires GetEnumValues to return a
      // List<object>; any other list type throws InvalidCastException here.
      foreach (FacilityType type in (List<object>)EnumHandler.GetEnumValues(typeof(FacilityType)))
      {
        // Every facility type except Coordinate gets one child node, in the order the enum values
        // are returned.
        if (type == FacilityType.Coordinate) continue;
        // In normal mode the filter tests MapPoint.Type and is named "MapPoints-" plus the type.
        // In merge mode it tests a CompareResults pair by its FirstObject, or by its SecondObject
        // when FirstObject is null, and it has an empty name. Example: a pair with no first object
        // and an Airport as its second object matches the Airport child.
        IFilter filter = (mergeMode == false) ? (IFilter)new Filter<MapPoint>
          ("MapPoints-" + type, (mp, f) => { return mp.Type == (FacilityType)f.Tag; }) :
          new Filter<CompareResults<MapPoint>>("", (mp, f) =>
          { return (! object.ReferenceEquals(null, mp.FirstObject)) ?
          mp.FirstObject.Type == (FacilityType)f.Tag : mp.SecondObject.Type == (FacilityType)f.Tag; }
          );
        // The lambdas read f.Tag on every match, so this assignment decides which type the child
        // accepts; the filter name plays no part in matching.
        filter.Tag = type;

        // The child lists the whole points collection (or MapPointsCRList in merge mode) and
        // narrows it with the filter. The fifth argument, the facility type, becomes the node's
        // Attachment, and the create delegate below reads it back to choose the class of a new
        // point.
        mapPoints.ChildNodes.Add(new GuidesNode(mergeMode == false ? ZENDALOR.Manager.Map.Points :
          (IList)MapPointsCRList, filter, _listViewHandlers["MapPoints"],
          typeof(MapPoint), type, EnumHandler.GetEnumDescription(type),
          _listViewHandlers["MapPoints2"], true, (n) =>
          {
            // Creates an element of the class that matches the node's facility type. Airport and
            // Obstacle get their own classes, PDZ and VORDME give a NavigationPoint, and every
            // other type gives a plain MapPoint.
            FacilityType t = (FacilityType)n.Attachment;
            MapPoint newMapPoint = (t == FacilityType.Airport) ? new Airport() :
                (t == FacilityType.Obstacle) ? new Obstacle() :
                (t == FacilityType.PDZ || t == FacilityType.VORDME) ?
                (MapPoint)(new NavigationPoint()) : new MapPoint();
            newMapPoint.Type = t;
            // Name and Code are set to the same string built from Environment.TickCount, the
            // milliseconds since system start: a tick count of 4503211 gives "E4503211". TickCount
            // turns negative after about 24.9 days of uptime, which then yields a code such as
            // "E-2000".
            newMapPoint.Name = newMapPoint.Code = "E" + Environment.TickCount.ToString();
            return newMapPoint;
          } ));
      }

      // The volume children follow the list returned by Arm.Current.GetVolumeListForGuides, in its
      // order, and no type is skipped here. The filters mirror the point filters above: they test
      // AirspaceVolume.Type or, in merge mode, the pair's first object or else its second.
      foreach (VolumeType type in Arm.Current.GetVolumeListForGuides())
      {
        IFilter filter = (mergeMode == false) ? (IFilter)new Filter<AirspaceVolume>
          ("MapVolumes-" + type, (av, f) => { return av.Type == (VolumeType)f.Tag; }) :
          new Filter<CompareResults<AirspaceVolume>>("", (av, f) =>
          { return (!object.ReferenceEquals(null, av.FirstObject)) ?
          av.FirstObject.Type == (VolumeType)f.Tag : av.SecondObject.Type == (VolumeType)f.Tag; }
          );
        filter.Tag = type;

        mapVolumes.ChildNodes.Add(new GuidesNode(mergeMode == false ? ZENDALOR.Manager.Map.Volumes :
          (IList)MapVolumesCRList, filter, _listViewHandlers["MapVolumes"],
          typeof(AirspaceVolume), type, EnumHandler.GetEnumDescription(type),
          _listViewHandlers["MapVolumes2"], true, (n) =>
          {
            AirspaceVolume newAmasVolume;
            VolumeType t = (VolumeType)n.Attachment;
            // A Sector node creates a Sector, and every other volume type creates a plain
            // AirspaceVolume; the node's type is then copied onto the new object. Unlike new
            // points, new volumes get no generated code or name.
            newAmasVolume = (t == VolumeType.Sector) ? new Sector() : new AirspaceVolume();
            newAmasVolume.Type = t;
            return newAmasVolume;
          } ));
      }

      // Each tuple is one airway group. Item1 is the header. Item2 feeds only the normal-mode
      // filter name, for example "MapAirways-" plus International. Item3 is the list of airway
      // types the group accepts. An airway whose type is in neither list appears in no group.
      var constants = new List<Tuple<string, AirwayType, List<AirwayType>>>();
      constants.Add(new Tuple<string, AirwayType, List<AirwayType>>
          ("Трассы", AirwayType.International, new List<AirwayType>(new AirwayType[] { AirwayType.International,
          default(AirwayType), AirwayType.Inner, AirwayType.Rectifiable, AirwayType.LAL1, AirwayType.HeliLine} )));
      constants.Add(new Tuple<string, AirwayType, List<AirwayType>>
          ("МВЛ", AirwayType.LAL2, new List<AirwayType>(new AirwayType[] { AirwayType.LAL2,
          AirwayType.Backup} )));

      List<GuidesNode> airwaysGuidesNodes = new List<GuidesNode>();
      foreach (var item in constants)
      {
        // The filter Tag is the whole type list, so a match is a Contains test: an airway of type
        // Backup passes the МВЛ group and fails the Трассы group. In merge mode the test uses the
        // pair's first object, or the second when the first is null.
        IFilter filter = (mergeMode == false) ? (IFilter)new Filter<Airway>
          ("MapAirways-" + item.Item2, (a, f) =>
          { return ((List<AirwayType>)f.Tag).Contains(a.Type); }) :
          new Filter<CompareResults<Airway>>("", (a, f) =>
          { return (! object.ReferenceEquals(null, a.FirstObject)) ?
          ((List<AirwayType>)f.Tag).Contains(a.FirstObject.Type) : ((List<AirwayType>)f.Tag).Contains(a.SecondObject.Type); }
          );
        filter.Tag = item.Item3;

        GuidesNode mapAirway;
        // The node is kept in mapAirway for the calls below. A new airway takes the first entry of
        // its group's type list through n.Filter.Tag, so the Трассы group creates International
        // airways and the МВЛ group creates LAL2 airways. Its Code is "T" plus the tick count,
        // such as "T4503211".
        mapAirways.ChildNodes.Add(mapAirway = new GuidesNode(mergeMode == false ?
          ZENDALOR.Manager.Map.Airways : (IList)MapAirwaysCRList, filter,
          _listViewHandlers["MapAirways"], typeof(Airway), AirwayType.International,
          item.Item1, _listViewHandlers["MapAirways2"], true, (n) =>
          { return new Airway() { Type = ((List<AirwayType>)n.Filter.Tag)[0],
            Code = "T" + Environment.TickCount.ToString() }; } ));
        airwaysGuidesNodes.Add(mapAirway);
        // Fills the group with one child per matching airway. It returns at once when MergeMode is
        // true, which leaves merge-mode groups without airway children.
        CompleteAirwayGuidesNode(mapAirway);
      }
      // The old tree nodes are dropped before the new groups are converted, so after the call
      // _airwaysTreeNodes holds exactly the groups made by this call.
      _airwaysTreeNodes.Clear();
      _airwaysTreeNodes.AddRange(airwaysGuidesNodes.ConvertAll<TreeNode>(n => n.GetTreeNode()));

      // Routes appear in both modes. In merge mode their node lists MapRoutesCRList, and new
      // entries are plain FlightRoute objects.
      result.Add(new GuidesNode(mergeMode == false ? ZENDALOR.Manager.Map.Routes :
        (IList)MapRoutesCRList, null, _listViewHandlers["MapRoutes"],
        typeof(FlightRoute), null, "Маршруты", _listViewHandlers["MapRoutes2"],
        false, new CreateNewDelegate((n) => { return new FlightRoute(); })
        ));

      // Built only in normal mode. Its filters are typed on AirspaceElement, AirspaceVolume and
      // MapPoint, not on CompareResults pairs.
      if (mergeMode == false)
      {
        // An Airport always matches. Any other element matches only if it is an AirspaceVolume
        // whose type AirspaceVolume.GetFrequenciesCallLetterVisible accepts, so points that are
        // not airports, airways and routes never match. The filter name also serves as the node
        // header, through mapFrequencies.Name.
        IFilter mapFrequencies = new Filter<AirspaceElement>
          ("Радиочастоты", (ae, f) => { return (!(ae is Airport)) ?
          (ae is AirspaceVolume && AirspaceVolume.GetFrequenciesCallLetterVisible
          (((AirspaceVolume)ae).Type)) : true; } );
        GuidesNode callLeters = new GuidesNode(
          ZENDALOR.Manager.Map.AllElements, mapFrequencies,
          _listViewHandlers["FrequenciesAndCallLetters"],
          typeof(AirspaceElement), null, mapFrequencies.Name,
          _listViewHandlers["FrequenciesAndCallLetters2"],
          false, null); callLeters.ReadOnly = true;
        result.Add(callLeters);

        // One read-only child per listed volume type, in the order Route, FIR, Special. Each
        // filter is named by the type's enum description, which also becomes the header, and its
        // Tag holds the type that the lambda compares against.
        List<VolumeType> volumeTypes = new List<VolumeType>
          (new VolumeType[] { VolumeType.Route, VolumeType.FIR, VolumeType.Special} );
        foreach (VolumeType type in volumeTypes)
        {
          IFilter callLetersVolume = new Filter<AirspaceVolume>
          (EnumHandler.GetEnumDescription(type), (v, f) =>
          { return v.Type == (VolumeType)f.Tag; }) { Tag = type };
          callLeters.ChildNodes.Add(new GuidesNode(ZENDALOR.Manager.Map.Volumes,
            callLetersVolume, _listViewHandlers["FrequenciesAndCallLetters-Volumes"],
            typeof(AirspaceVolume), null, callLetersVolume.Name,
            _listViewHandlers["FrequenciesAndCallLetters-Volumes2"],
            false, null) { ReadOnly = true });
        }

        // The last child lists only the Airport instances from the points collection, under the
        // header АДЦ.
        IFilter callLetersAirport = new Filter<MapPoint>("АДЦ", (mp, f) =>
        { return mp is Airport; });
        callLeters.ChildNodes.Add(new GuidesNode(ZENDALOR.Manager.Map.Points, callLetersAirport,
          _listViewHandlers["FrequenciesAndCallLetters-Airports"],
          typeof(MapPoint), null, callLetersAirport.Name,
          _listViewHandlers["FrequenciesAndCallLetters-Airports2"], false, null)
          { ReadOnly = true });
      }

      // Fleet, companies and aircraft types exist in both modes. They switch between the live
      // static lists and FleetCRList, CompaniesCRList and TypesCRList.
      result.Add(new GuidesNode(mergeMode == false ? AircraftType.Fleet :
        (IList)FleetCRList, null, _listViewHandlers["AircraftTypesFleet"],
        typeof(Fleet), null, "Парк ВС",
        _listViewHandlers["AircraftTypesFleet2"], false, new CreateNewDelegate((n) =>
        { return new Fleet(); })));

      result.Add(new GuidesNode(mergeMode == false ? Company.Companies :
        (IList)CompaniesCRList, null, _listViewHandlers["MapCompanies"],
        typeof(Company), null, "Авиакомпании",
        _listViewHandlers["MapCompanies2"], false, new CreateNewDelegate((n) =>
        { return new Company(); })
        ));

      result.Add(new GuidesNode(mergeMode == false ? AircraftType.Types :
        (IList)TypesCRList, null, _listViewHandlers["MapAircraftTypes"],
        typeof(AircraftType), null, "Характеристики ВС",
        _listViewHandlers["MapAircraftTypes2"], false, new CreateNewDelegate((n) =>
        { return new AircraftType(); })));

      // The remaining directories have no merge-mode lists and appear only in normal mode. Each
      // one lists its live collection unfiltered and creates a default-constructed object for a
      // new entry.
      if (mergeMode == false)
      {
        result.Add(new GuidesNode(AircraftType.Categories, null,
          _listViewHandlers["MapAircraftTypeCategories"],
          typeof(AircraftPerformanceCategory), null, "Категории ВС",
          _listViewHandlers["MapAircraftTypeCategories2"], false, new CreateNewDelegate((n) =>
          { return new AircraftPerformanceCategory(); })));

        result.Add(new GuidesNode(Manager.Map.Ports, null,
          _listViewHandlers["AllAirports"],
          typeof(AirspaceElement), null, "Все аэродромы",
          _listViewHandlers["AllAirports2"], false, new CreateNewDelegate((n) =>
          { return new AirspaceElement(); })));

        result.Add(new GuidesNode(AftnAddress.Addresses, null,
          _listViewHandlers["MapAftnAddress"],
          typeof(AftnAddress), null, "Адресаты АФТН",
          _listViewHandlers["MapAftnAddress2"], false, new CreateNewDelegate((n) =>
          { return new AftnAddress(); })));

        result.Add(new GuidesNode(DayLightStateTimes.Times, null,
          _listViewHandlers["MapDayLightStateTimes"],
          typeof(DayLightStateTimes), null, "Времена Восхода/Захода",
          _listViewHandlers["MapDayLightStateTimes2"], false, new CreateNewDelegate((n) =>
          { return new DayLightStateTimes(); })));

        result.Add(new GuidesNode(Litera.Literas, null,
          _listViewHandlers["MapLiteras"],
          typeof(Litera), null, "Литеры",
          _listViewHandlers["MapLiteras2"], false, new CreateNewDelegate((n) =>
          { return new Litera(); })));

        result.Add(new GuidesNode(BaseCommonLibrary.EMailContact.Contacts, null,
          _listViewHandlers["MapEMailContacts"], typeof(BaseCommonLibrary.EMailContact),
          null, "Контакты", _listViewHandlers["MapEMailContacts2"],
          false, new CreateNewDelegate((n) => { return new BaseCommonLibrary.EMailContact(); })
        ));

        // The meteo grid node is added only when RunSettings enables SupportKhabMeteoLayer. It is
        // read-only even though it has a create delegate.
        if (RunSettings.Settings.SupportKhabMeteoLayer == true)
          result.Add(new GuidesNode(MeteoGridCell.Cells, null,
            _listViewHandlers["MapMeteoGridCells"], typeof(MeteoGridCell), null,
            "Метеосетка", _listViewHandlers["MapMeteoGridCells2"], false,
            new CreateNewDelegate((n) => { return new MeteoGridCell(); })){ ReadOnly = true });

        result.Add(new GuidesNode(SpecialWord.SpecialWords, null,
          _listViewHandlers["SpecialWords"], typeof(SpecialWord),
          null, "Шаблоны замены и спецслова", _listViewHandlers["SpecialWords2"],
          false, new CreateNewDelegate((n) => { return new SpecialWord(); })));
      }
      return result;
    }

    /// <summary>
    /// Rebuilds the airway children of one group node from the current map. It reuses a child whose
    /// Attachment is the same Airway instance (reference equality, not Equals) and refreshes that
    /// child's header from ToString. It builds a new node for any airway without one, and drops
    /// children whose airways no longer pass the filter. The new child order follows the filtered
    /// airway order, and the cost is about airways times children comparisons.
    /// </summary>
    protected void CompleteAirwayGuidesNode(GuidesNode airwaysGuidesNode)
    {
      if (_mergeMode == true) return;

      // The airways are copied into a new list while a lock on the collection is held, so the
      // filter and the loops below run on a snapshot. Other code that locks the same list cannot
      // change it during the copy.
      List<object> objects = new List<object>(Manager.Map.Airways.Count);
      lock (Manager.Map.Airways) objects.AddRange(Manager.Map.Airways);
      objects = airwaysGuidesNode.Filter.GetSubList(objects);
      List<GuidesNode> nodes = new List<GuidesNode>();
      for (int i = 0; i < objects.Count; i++)
      {
        Airway objItem = objects[i] as Airway;
        GuidesNode node = null;
        for (int j = 0; j < airwaysGuidesNode.ChildNodes.Count; j++)
          if (object.ReferenceEquals(objItem, airwaysGuidesNode.ChildNodes[j].Attachment) == true)
          { node = airwaysGuidesNode.ChildNodes[j]; node.Header = objItem.ToString(); break; }
        if (object.ReferenceEquals(null, node) == true) node = GetAirwayGuidesNode(objItem);
        nodes.Add(node);
      }
      // The children are replaced only after the full list is built, so a reused node is the same
      // object before and after the call.
      airwaysGuidesNode.ChildNodes.Clear();
      airwaysGuidesNode.ChildNodes.AddRange(nodes);
    }
    /// <summary>
    /// Makes the node for one airway. It lists airway.Parts as AirwaySegment rows with the
    /// AirwaySegments handlers, holds the airway as its Attachment for later reference matching,
    /// and has no filter and no create delegate.
    /// </summary>
    protected GuidesNode GetAirwayGuidesNode(Airway airway)
    {
      GuidesNode result = new GuidesNode(airway.Parts, null,
        _listViewHandlers["AirwaySegments"], typeof(AirwaySegment), airway,
        airway.ToString(), _listViewHandlers["AirwaySegments2"], false, null);
      // Unsubscribing first means that a repeated call for the same airway leaves one copy of each
      // handler attached rather than two, because removing a handler that is not attached does
      // nothing.
      UnsubscribeAirway(airway);
      SubscribeAirway(airway);
      return result;
    }

    /// <summary>
    /// Makes four subscriptions per airway. Changes to the airway itself, to its Points or to its
    /// Parts all run OnAirwayAfterChanged, which recounts node texts. Property changes run
    /// OnAirwayPropertyChanged, which rebuilds the group only when Code changes. Pair every call
    /// with UnsubscribeAirway to release the handlers.
    /// </summary>
    public void SubscribeAirway(Airway airway)
    {
      airway.AfterChanged += OnAirwayAfterChanged;
      airway.PropertyChanged += OnAirwayPropertyChanged;
      airway.Points.AfterChanged += OnAirwayAfterChanged;
      airway.Parts.AfterChanged += OnAirwayAfterChanged;
    }
    public void UnsubscribeAirway(Airway airway)
    {
      airway.AfterChanged -= OnAirwayAfterChanged;
      airway.PropertyChanged -= OnAirwayPropertyChanged;
      airway.Points.AfterChanged -= OnAirwayAfterChanged;
      airway.Parts.AfterChanged -= OnAirwayAfterChanged;
    }

    #endregion // Создать список GuidesNode для заполнения доступных справочников

    #region Операции с TreeNode

    /// <summary>
    /// Обновить список трасс в дереве
    /// </summary>
    public void CompleteAirwayTreeNodes()
    {
      // The selection is read before the rebuild because CompleteAirwayTreeNode clears and refills
      // the child collections, which may leave the tree with a different SelectedNode.
      TreeNode selectedNode = _guidesTreeView.SelectedNode;

      for (int i = 0; i < _airwaysTreeNodes.Count; i++)
        CompleteAirwayTreeNode(_airwaysTreeNodes[i]);

      if (object.ReferenceEquals(null, selectedNode) == false)
      {
        // The saved node is put back only if it is still one of the group nodes or a direct child
        // of one, such as a reused child node that survived the rebuild; otherwise the tree keeps
        // whatever selection it has. Example: if airway A's node was selected and A still passes
        // its filter, the same TreeNode object was reused, so it is selected again and scrolled
        // into view.
        bool bMatch = _airwaysTreeNodes.Contains(selectedNode);
        if (bMatch == false)
          for (int i = 0; i < _airwaysTreeNodes.Count; i++)
            if (_airwaysTreeNodes[i].Nodes.Contains(selectedNode))
            {
              bMatch = true;
              break;
            }
        if (bMatch == true)
        {
          _guidesTreeView.SelectedNode = selectedNode;
          _guidesTreeView.SelectedNode.EnsureVisible();
        }
      }
    }
    /// <summary>
    /// Tree-node counterpart of CompleteAirwayGuidesNode. It filters a snapshot of
    /// Manager.Map.Airways with the group's filter, reuses child TreeNodes whose GuidesNode
    /// Attachment is the same airway (updating their text), and makes new ones through
    /// GetAirwayTreeNode. It then unsubscribes airways that drop out and swaps in the new child
    /// list. It does nothing when MergeMode is true.
    /// </summary>
    private void CompleteAirwayTreeNode(TreeNode airwayTreeNode)
    {
      if (_mergeMode == true) return;

      GuidesNode guidesNode = (GuidesNode)airwayTreeNode.Tag;
      List<object> objects = new List<object>(Manager.Map.Airways.Count);
      lock (Manager.Map.Airways) objects.AddRange(Manager.Map.Airways);
      objects = guidesNode.Filter.GetSubList(objects);
      List<TreeNode> nodes = new List<TreeNode>();
      for (int i = 0; i < objects.Count; i++)
      {
        Airway objItem = objects[i] as Airway;
        TreeNode node = null;
        for (int j = 0; j < airwayTreeNode.Nodes.Count; j++)
        {
          // guidesNode is reused here for the child's GuidesNode. The group's filter was already
          // applied above, so the group's node is not needed after this point.
          guidesNode = (GuidesNode)airwayTreeNode.Nodes[j].Tag;
          if (object.ReferenceEquals(objItem, guidesNode.Attachment) == true)
          {
            node = airwayTreeNode.Nodes[j];
            node.Text = objItem.ToString();
            break;
          }
        }
        if (object.ReferenceEquals(null, node) == true)
          node = GetAirwayTreeNode(objItem);
        nodes.Add(node);
      }
      // The children still in the tree hold the old airways. Any of them missing from the new
      // filtered list, as checked with ContainsByRE, is unsubscribed, so it no longer triggers
      // refreshes of this tree. Airways that stay keep their subscriptions.
      for (int i = 0; i < airwayTreeNode.Nodes.Count; i++)
      {
        Airway delItem = (Airway)((GuidesNode)airwayTreeNode.Nodes[i].Tag).Attachment;
        if (objects.ContainsByRE(delItem) == false) UnsubscribeAirway(delItem);
      }

      // The children are replaced while the group is collapsed, and the group is expanded again
      // only if it was expanded before, so the user's expand state survives the rebuild.
      bool bExpanded = airwayTreeNode.IsExpanded;
      airwayTreeNode.Collapse();
      airwayTreeNode.Nodes.Clear();
      airwayTreeNode.Nodes.AddRange(nodes.ToArray());
      if (bExpanded == true) airwayTreeNode.Expand();
    }
    /// <summary>
    /// Makes a child TreeNode for one airway. It uses the unselected and selected image keys and a
    /// Tag GuidesNode built with the same arguments that GetAirwayGuidesNode uses, then subscribes
    /// to the airway's changes.
    /// </summary>
    private TreeNode GetAirwayTreeNode(Airway airway)
    {
      TreeNode result = new TreeNode()
      {
        Text = airway.ToString(),
        ImageKey = "unselected",
        SelectedImageKey = "selected",
        Tag = new GuidesNode(airway.Parts, null, _listViewHandlers["AirwaySegments"],
          typeof(AirwaySegment), airway, airway.ToString(),
          _listViewHandlers["AirwaySegments2"], false, null)
      };
      UnsubscribeAirway(airway);
      SubscribeAirway(airway);
      return result;
    }
    // Срабатывает, когда что-то поменялось в Airway
    private void OnAirwayPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // Only a change of Code leads to work. The group that holds the airway is rebuilt through
      // ExecAirwayAfterChanged2, which is passed with the tree view to GuiUtils.BeginInvoke; other
      // property names are ignored here.
      if (e.PropertyName == "Code")
        GuiUtils.BeginInvoke<Airway>(_guidesTreeView, ExecAirwayAfterChanged2,
          sender as Airway, false);
    }
    private void OnAirwayAfterChanged(object sender, EventArgs e)
    {
      // Any change to an airway, its points or its parts recounts the texts of all airway group
      // nodes and their children through ExecAirwayAfterChanged. The sender is not passed on.
      GuiUtils.BeginInvoke(_guidesTreeView, ExecAirwayAfterChanged, false);
    }

    /// <summary>
    /// Refreshes the text of each airway group recursively, with reset false, so the counts are
    /// recomputed from each node's item list and filter.
    /// </summary>
    private void ExecAirwayAfterChanged()
    {
      for (int i = 0; i < _airwaysTreeNodes.Count; i++)
        UpdateNodeText(_airwaysTreeNodes[i], true, false);
    }
    /// <summary>
    /// Finds the first group that has a child for this airway instance, rebuilds that group only
    /// while keeping its expanded state, and then stops. If no group holds the airway, nothing
    /// changes.
    /// </summary>
    private void ExecAirwayAfterChanged2(Airway airway)
    {
      for (int i = 0; i < _airwaysTreeNodes.Count; i++)
        for (int j = 0; j < _airwaysTreeNodes[i].Nodes.Count; j++)
        {
          Airway objItem = ((GuidesNode)_airwaysTreeNodes[i].Nodes[j].Tag).Attachment as Airway;
          if (object.ReferenceEquals(objItem, airway) == true)
          {
            bool bExpanded = _airwaysTreeNodes[i].IsExpanded;
            _airwaysTreeNodes[i].Collapse();
            _airwaysTreeNodes[i].Nodes.Clear();
            CompleteAirwayTreeNode(_airwaysTreeNodes[i]);
            if (bExpanded == true) _airwaysTreeNodes[i].Expand();
            return;
          }
        }
    }

    /// <summary>
    /// Sets a node's text to its GuidesNode header plus the number of items that pass its filter,
    /// and with rec true does the same for all descendants. With reset true, or when the node has
    /// no item list, the count is treated as zero and only the header shows. Nodes without a Tag
    /// keep their text, but their children are still visited when rec is true. Exceptions are
    /// logged and rethrown.
    /// </summary>
    public void UpdateNodeText(TreeNode node, bool rec, bool reset)
    {
      if (object.ReferenceEquals(null, node) == true) return;
      try
      {
        _guidesTreeView.SuspendLayout();
        if (! object.ReferenceEquals(null, node.Tag))
        {
          GuidesNode guidesNode = (GuidesNode)node.Tag;
          int count = 0;
          // Without a filter every item counts. With a filter, each item is tested through
          // Filter.Match, which costs one call per item on every refresh.
          if (reset == false && ! object.ReferenceEquals(null, guidesNode.ItemsList))
          {
            if (object.ReferenceEquals(null, guidesNode.Filter))
              count = guidesNode.ItemsList.Count;
            else for (int i = 0; i < guidesNode.ItemsList.Count; i++)
                if (guidesNode.Filter.Match(guidesNode.ItemsList[i]) == true) count++;
          }
          // A zero count adds no suffix. The header "Точки" with 12 matching items gives "Точки
          // (12)", and with none it gives just "Точки".
          node.Text = guidesNode.Header + ((count == 0) ? "" : " (" + count + ")");
        }
        // Each recursive call suspends and resumes layout itself, so layout is resumed and
        // performed once for every visited node.
        if (rec == true) for (int i = 0; i < node.Nodes.Count; i++) UpdateNodeText(node.Nodes[i], true, reset);
        _guidesTreeView.ResumeLayout();
        _guidesTreeView.PerformLayout();
      }
      catch (Exception ex) { Utils.Log.Add(ex); throw; }
    }

    #endregion // Операции с TreeNode

    #region Создание ListViewHandler_-ов

    /// <summary>
    /// Handlers by Id: a base handler's key is its Id, and its merge twin's key is that Id plus
    /// "2". GetGuidesNodes and UpdateAirspaceElementLVI read keys directly from this dictionary, so
    /// CreateListViewHandlers must fill it before either of them runs.
    /// </summary>
    protected readonly Dictionary<string, ListViewHandler> _listViewHandlers = new Dictionary<string, ListViewHandler>();

    /// <summary>
    /// Fills the dictionary with all handlers in a fixed order and returns the same instance, so a
    /// caller holding the result also sees later rebuilds. Each Create method adds a base handler
    /// and its merge twin, and CreateFrAndClLVH adds four more clones. The methods are virtual, so
    /// a subclass can replace any one of them, provided it still adds the keys that GetGuidesNodes
    /// asks for.
    /// </summary>
    public virtual Dictionary<string, ListViewHandler> CreateListViewHandlers()
    {
      // Clearing first lets this method run more than once, because Dictionary.Add throws
      // ArgumentException on a key that is already present.
      _listViewHandlers.Clear();

      CreateMapLVH(_listViewHandlers);
      CreateMapPointsLVH(_listViewHandlers);

      CreateFrAndClLVH(_listViewHandlers);
      CreateAllAirportsLVH(_listViewHandlers);

      CreateAirspaceVolumesLVH(_listViewHandlers);
      CreateAirwaysLVH(_listViewHandlers);
      CreateAirwaySegmentsLVH(_listViewHandlers);

      CreateAircraftTypesLVH(_listViewHandlers);
      CreateFleetLVH(_listViewHandlers);
      CreateAircraftCategoriesLVH(_listViewHandlers);
      CreateDayLightStateTimesLVH(_listViewHandlers);
      CreateAftnAddressesLVH(_listViewHandlers);
      CreateCompanysLVH(_listViewHandlers);
      CreateLiterasLVH(_listViewHandlers);
      CreateFlightRoutesLVH(_listViewHandlers);

      CreateEMailContactLVH(_listViewHandlers);

      CreateMeteoGridCellsLVH(_listViewHandlers);

      CreateSpecialWordsLVH(_listViewHandlers);

      // Display indexes are set only after every handler, merge twins included, is complete, so
      // each handler's order reflects its final column list.
      foreach (var item in _listViewHandlers) item.Value.SetColumnsDisplayIndexes();
      return _listViewHandlers;
    }
    /// <summary>
    /// Makes the merge twin of a handler: a clone whose Id is the original Id plus "2", with a
    /// MergeDecision column headed Решение inserted at index 1 and one update method for the given
    /// comparison type. The callers pass the second-side updater, so for the same pair the base
    /// handler fills a row from FirstObject and the twin fills it from SecondObject.
    /// </summary>
    public ListViewHandler GetCloneForMerge(ListViewHandler lvh, Type type, UpdateListViewItem updateListViewItem)
    {
      ListViewHandler result = lvh.Clone(lvh.Id + "2", false);
      result.InsertColumn(1, "MergeDecision", "Решение", 120, false, false);
      result.UpdateListViewItemMethods.Add(new Tuple<Type, UpdateListViewItem>(type, updateListViewItem));
      return result;
    }
    /// <summary>
    /// Clone with a chosen Id that also takes all of the source's update methods, so the clone
    /// fills rows the same way the original does.
    /// </summary>
    public ListViewHandler GetClone(ListViewHandler lvh, string id)
    {
      ListViewHandler result = lvh.Clone(id, false);
      result.UpdateListViewItemMethods.AddRange(lvh.UpdateListViewItemMethods);
      return result;
    }

    /// <summary>
    /// Returns a new list on each call, so no two handlers share a ColumnHeaderInfo object. The
    /// names here must match those used by UpdateImageColumnsVisibleInListViewHandlers and
    /// BaseUpdateListViewItem. CheckBoxes and MergeDecisionImage start hidden.
    /// </summary>
    public static List<ColumnHeaderInfo> GetImageColumns()
    {
      return new List<ColumnHeaderInfo>()
      {
        new ColumnHeaderInfo("CheckBoxes", "", 25, true, true, true) { Visible = false },
        new ColumnHeaderInfo("SelectionImage", "", 25, true, true, true),
        new ColumnHeaderInfo("MergeDecisionImage", "", 25, true, true, true){ Visible = false },
        new ColumnHeaderInfo("ValidateImage", "", 25, true, true, true)
      };
    }

    /// <summary>
    /// Заполняет видимые для всех LVH текста в обычном и объединенном режиме
    /// </summary>
    /// <param name="lvi"></param>
    /// <param name="obj"></param>
    /// <param name="smfo">null - обычный режим, true - слева, false - справа</param>
    /// <param name="cr"></param>
    /// <returns></returns>
    protected virtual bool BaseUpdateListViewItem(ListViewItem lvi, object obj,
      bool? smfo = null, ICompareResults cr = null)
    {
      // Image columns carry an image file name in the subitem Tag rather than text. A selected row
      // shows the middle-state box, and a checked row shows the checked box.
      if (lvi.SubItems.ContainsKey("SelectionImage") == true)
        lvi.SubItems["SelectionImage"].Tag = (lvi.Selected == true) ?
          "CheckBoxMiddle.png" : "CheckBoxUnchecked.png";
      if (lvi.SubItems.ContainsKey("CheckBoxes") == true)
        lvi.SubItems["CheckBoxes"].Tag = (lvi.Checked == true) ?
          "CheckBoxChecked.png" : "CheckBoxUnchecked.png";

      // The decision text is the enum attachment of cr.Decision cast to string, so every
      // CompareDecisionType value in use must carry a string attachment. Without a comparison
      // result the column is empty.
      if (lvi.SubItems.ContainsKey("MergeDecision") == true)
        lvi.SubItems["MergeDecision"].Text = (object.ReferenceEquals(null, cr) == true) ? "" :
          (string)EnumHandler.GetEnumAttachment(cr.Decision);

      // The decision icon depends on which side is drawn. GetListViewItemKeyByCR returns an empty
      // key outside merge mode.
      if (lvi.SubItems.ContainsKey("MergeDecisionImage") == true)
        lvi.SubItems["MergeDecisionImage"].Tag = (object.ReferenceEquals(null, cr) == true) ?
          "" : GetListViewItemKeyByCR(smfo, cr);

      // Validation runs before the blank check below and on both sides. An invalid object sets the
      // row tooltip to its message and, where the columns exist, an exclamation icon. A valid one
      // clears the tooltip and icon. ValidateResult always receives the message, even for a valid
      // object.
      if (obj is IValidate)
      {
        IValidate item = obj as IValidate;
        lvi.ToolTipText = (item.IsValidate.Ok == true) ? "" : item.IsValidate.Message;
        if (lvi.SubItems.ContainsKey("ValidateImage") == true)
          lvi.SubItems["ValidateImage"].Tag = (item.IsValidate.Ok == true) ? "" : "exclamation.png";
        if (lvi.SubItems.ContainsKey("ValidateResult") == true)
          lvi.SubItems["ValidateResult"].Text = item.IsValidate.Message;
      }
      bool bDoEmpty = false;
      // A row is blanked when there is no object, or on the side whose list lacks the object:
      // not in the first list on the first side, not in the second list on the second.
      if (object.ReferenceEquals(null, obj) == true) bDoEmpty = true;
      else if (smfo != null) bDoEmpty =
          (smfo == true && cr.Type == CompareResultsType.NotExistInFirstList) ||
          (smfo == false && cr.Type == CompareResultsType.NotExistInSecondList);
      // A blanked row clears only the subitems whose name does not contain MergeDecision, so both
      // MergeDecision and MergeDecisionImage keep their content, and the image Tags set above stay
      // as they are. Returning true tells the caller to skip its own columns. Example: a pair of
      // type NotExistInFirstList drawn with smfo true shows only the decision column and icon.
      // Callers that pass smfo must also pass cr, because cr.Type is read without a null check.
      if (bDoEmpty == true)
      {
        for (int i = 0; i < lvi.SubItems.Count; i++)
          if (lvi.SubItems[i].Name.Contains("MergeDecision") == false)
            lvi.SubItems[i].Text = "";
        return true;
      }
      return false;
    }
    /// <summary>
    /// Picks the icon file name for one side of a comparison row. Outside merge mode, without a
    /// result, or without a side, the key is empty. Equal pairs are tested first and never get an
    /// icon, so a Merge decision on an ExistInBothListAndEquals pair gives an empty key; a decision
    /// that is not listed below also gives an empty key.
    /// </summary>
    protected string GetListViewItemKeyByCR(bool? smfo, ICompareResults cr)
    {
      if (_mergeMode == false || object.ReferenceEquals(null, cr) == true || smfo == null) return "";
      string key = "";
      if (cr.Type == CompareResultsType.ExistInBothListAndEquals) key = "";
      else switch (cr.Decision)
        {
          // The cross appears on both sides. Append, Remove and ChangeToNew mark only the second
          // side. LeaveOld and Merge mark only the first side.
          case CompareDecisionType.NotAppend: key = "cross.png"; break;
          case CompareDecisionType.Append: if (smfo == false) key = "add.png"; break;
          case CompareDecisionType.Remove:
            if (smfo == false) key = "cross.png"; break;
          case CompareDecisionType.ChangeToNew: if (smfo == false) key = "accept.png"; break;
          case CompareDecisionType.LeaveOld: if (smfo == true) key = "accept.png";
            break;
          case CompareDecisionType.Merge: if (smfo == true) key = "arrow_join.png"; break;
        }
      return key;
    }

    #region Создать ListViewHandler для карты, ListViewItem: AirspaceElement

    /// <summary>
    /// Handler for the whole map list, keyed MapAllElements. Its group method returns the enum
    /// description of a point, volume or airway type, Маршруты for routes, and an empty group for
    /// anything else. UpdateAirspaceElementLVI reuses the same method for the Type column, so
    /// groups and type texts stay in step.
    /// </summary>
    protected virtual void CreateMapLVH(Dictionary<string, ListViewHandler> handlers)
    {
      ListViewHandler result = new ListViewHandler("MapAllElements", false) { SupportIconsInColumns = true };
      handlers.Add(result.Id, result);

      result.GetItemGroupMethod = (ae) =>
        ((ae is MapPoint) ? EnumHandler.GetEnumDescription(((MapPoint)ae).Type) :
          (ae is AirspaceVolume) ? EnumHandler.GetEnumDescription(((AirspaceVolume)ae).Type) :
          (ae is Airway) ? EnumHandler.GetEnumDescription(((Airway)ae).Type) :
          (ae is FlightRoute) ? "Маршруты" : "");
      result.UpdateListViewItemMethods.Add(new Tuple<Type,UpdateListViewItem>(typeof(AirspaceElement), UpdateAirspaceElementLVI));
      result.UpdateListViewItemMethods.Add(new Tuple<Type, UpdateListViewItem>(typeof(CompareResults<AirspaceElement>), UpdateAirspaceElementCRFLVI));

      result.Columns = GetImageColumns();
      result.AddColumn("Type", "Тип", 150, false, false, true);
      result.AddColumn("Code", "Код", 150, false, false, true);
      result.AddColumn("CodeLat", "Код лат.", 150, false, false, true);
      result.AddColumn("Name", "Название", 150, false, false, true);
      result.AddColumn("BeginDate", "Начало", 150, false, false, true);
      result.AddColumn("EndDate", "Конец", 150, false, false, true);
      result.AddColumn("LastUpdate", "Дата изменения", 150, false, false, true);
      result.AddColumn("ValidateResult", "Примечание", 250, false, false, true);

      // The merge twin takes the second-side updater for CompareResults<AirspaceElement>, and the
      // base handler keeps the first-side one.
      handlers.Add("MapAllElements2", GetCloneForMerge(result, typeof(CompareResults<AirspaceElement>),
        UpdateAirspaceElementCRSLVI));
    }
    /// <summary>
    /// Three entry points per element type share one typed updater. The plain one casts the row
    /// object, the first-side one passes FirstObject with true, and the second-side one passes
    /// SecondObject with false. A row object of any other type throws InvalidCastException at the
    /// cast.
    /// </summary>
    protected void UpdateAirspaceElementLVI(ListViewItem lvi, object item)
    {
      UpdateAirspaceElementLVI(lvi, (AirspaceElement)item);
    }
    protected void UpdateAirspaceElementCRFLVI(ListViewItem lvi, object item)
    {
      CompareResults<AirspaceElement> cr = (CompareResults<AirspaceElement>)item;
      UpdateAirspaceElementLVI(lvi, cr.FirstObject, true, cr);
    }
    protected void UpdateAirspaceElementCRSLVI(ListViewItem lvi, object item)
    {
      CompareResults<AirspaceElement> cr = (CompareResults<AirspaceElement>)item;
      UpdateAirspaceElementLVI(lvi, cr.SecondObject, false, cr);
    }
    /// <summary>
    /// This pattern is shared by every typed updater below. The common image, decision and
    /// validation cells are filled first. When the row is not blanked, only the columns the row
    /// actually has are written, so hidden or absent columns and clones with extra columns all
    /// work. Finally the single row is redrawn if it belongs to a ListView. Text fields pass
    /// through Utils.RPNLT before display.
    /// </summary>
    protected virtual void UpdateAirspaceElementLVI(ListViewItem lvi, AirspaceElement objItem,
      bool? smfo = null, ICompareResults cr = null)
    {
      if (BaseUpdateListViewItem(lvi, objItem, smfo, cr) == false)
      {
        if (lvi.SubItems.ContainsKey("Type") == true)
          lvi.SubItems["Type"].Text = _listViewHandlers["MapAllElements"].GetItemGroupMethod(objItem);
        if (lvi.SubItems.ContainsKey("Name") == true)
          lvi.SubItems["Name"].Text = Utils.RPNLT(objItem.Name);
        if (lvi.SubItems.ContainsKey("Code") == true)
          lvi.SubItems["Code"].Text = Utils.RPNLT(objItem.Code);
        if (lvi.SubItems.ContainsKey("CodeLat") == true)
          lvi.SubItems["CodeLat"].Text = Utils.RPNLT(objItem.CodeLat);
        if (lvi.SubItems.ContainsKey("BeginDate") == true)
          lvi.SubItems["BeginDate"].Text = objItem.BeginDate.ToString("yyyy.MM.dd HH:mm");
        if (lvi.SubItems.ContainsKey("EndDate") == true)
          lvi.SubItems["EndDate"].Text = objItem.EndDate.ToString("yyyy.MM.dd HH:mm");
        if (lvi.SubItems.ContainsKey("LastUpdate") == true)
          lvi.SubItems["LastUpdate"].Text = objItem.LastUpdate.ToString("yyyy.MM.dd HH:mm");
      }
      // Redraws only this row, and only when the item is already in a ListView; a detached item
      // has no valid index to redraw.
      if (object.ReferenceEquals(null, lvi.ListView) == false)
        lvi.ListView.RedrawItems(lvi.Index, lvi.Index, false);
    }

    #endregion // Создать ListViewHandler для карты, ListViewItem: AirspaceElement

    #region Создать ListViewHandler точек на карте, ListViewItem: MapPoint

    /// <summary>
    /// Points handler. Rows are grouped by the enum description of the point's facility type, and
    /// it has the Coordinate and MagneticDeclination columns that the general map handler lacks.
    /// Unlike the airway and directory handlers, it gets no item list here.
    /// </summary>
    protected virtual void CreateMapPointsLVH(Dictionary<string, ListViewHandler> handlers)
    {
      ListViewHandler result = new ListViewHandler("MapPoints", false)
      { SupportIconsInColumns = true };
      handlers.Add(result.Id, result);

      result.GetItemGroupMethod = (mp) => { return EnumHandler.GetEnumDescription(((MapPoint)mp).Type); };
      result.UpdateListViewItemMethods.Add(new Tuple<Type, UpdateListViewItem>(typeof(MapPoint), UpdateMapPointLVI));
      result.UpdateListViewItemMethods.Add(new Tuple<Type, UpdateListViewItem>(typeof(CompareResults<MapPoint>), UpdateMapPointCRFLVI));

      result.Columns = GetImageColumns();
      result.AddColumn("Code", "Код", 150, false, false, true);
      result.AddColumn("CodeLat", "Код лат.", 150, false, false, true);
      result.AddColumn("Name", "Название", 150, false, false, true);
      result.AddColumn("Coordinate", "Координаты", 150, false, false, true);
      result.AddColumn("MagneticDeclination", "Магнитное склонение", 150, false, false, true);
      result.AddColumn("LastUpdate", "Дата изменения", 150, false, false, true);
      result.AddColumn("ValidateResult", "Примечание", 250, false, false, true);

      handlers.Add("MapPoints2", GetCloneForMerge(result, typeof(CompareResults<MapPoint>),
        UpdateMapPointCRSLVI));
    }
    protected void UpdateMapPointLVI(ListViewItem lvi, object item)
    {
      UpdateMapPointLVI(lvi, (MapPoint)item);
    }
    protected void UpdateMapPointCRFLVI(ListViewItem lvi, object item)
    {
      CompareResults<MapPoint> cr = (CompareResults<MapPoint>)item;
      UpdateMapPointLVI(lvi, cr.FirstObject, true, cr);
    }
    protected void UpdateMapPointCRSLVI(ListViewItem lvi, object item)
    {
      CompareResults<MapPoint> cr = (CompareResults<MapPoint>)item;
      UpdateMapPointLVI(lvi, cr.SecondObject, false, cr);
    }
    protected virtual void UpdateMapPointLVI(ListViewItem lvi, MapPoint objItem,
      bool? smfo = null, ICompareResults cr = null)
    {
      if (BaseUpdateListViewItem(lvi, objItem, smfo, cr) == false)
      {
        if (lvi.SubItems.ContainsKey("Name") == true)
          lvi.SubItems["Name"].Text = Utils.RPNLT(objItem.Name);
        if (lvi.SubItems.ContainsKey("Code") == true)
          lvi.SubItems["Code"].Text = Utils.RPNLT(objItem.Code);
        if (lvi.SubItems.ContainsKey("CodeLat") == true)
          lvi.SubItems["CodeLat"].Text = Utils.RPNLT(objItem.CodeLat);
        if (lvi.SubItems.ContainsKey("Coordinate") == true)
          lvi.SubItems["Coordinate"].Text = CoordinateFormat.Telegram15sp.ToString(objItem).ToLower();
        if (lvi.SubItems.ContainsKey("MagneticDeclination") == true)
          lvi.SubItems["MagneticDeclination"].Text = (objItem.MagneticDeclination == null) ? "" :
                objItem.MagneticDeclination.Value.ToString("0.00");
        if (lvi.SubItems.ContainsKey("LastUpdate") == true)
          lvi.SubItems["LastUpdate"].Text = objItem.LastUpdate.ToString("yyyy.MM.dd HH:mm");
      }
      if (object.ReferenceEquals(null, lvi.ListView) == false)
        lvi.ListView.RedrawItems(lvi.Index, lvi.Index, false);
    }

    #endregion // Создать ListViewHandler точек на карте, ListViewItem: MapPoint

    #region Создать ListViewHandler частот и позывных

    /// <summary>
    /// Frequencies and call letters handler. Airports and volumes, and their comparison pairs, use
    /// the same pair of updaters. Besides its merge twin, it is cloned four times for the volume
    /// and airport children of the frequencies node.
    /// </summary>
    protected virtual void CreateFrAndClLVH(Dictionary<string, ListViewHandler> handlers)
    {
      ListViewHandler result = new ListViewHandler("FrequenciesAndCallLetters", false)
      { SupportIconsInColumns = true };
      handlers.Add(result.Id, result);

      result.UpdateListViewItemMethods.Add(new Tuple<Type, UpdateListViewItem>(typeof(Airport), UpdateFrAndClLVI));
      result.UpdateListViewItemMethods.Add(new Tuple<Type, UpdateListViewItem>(typeof(CompareResults<Airport>), UpdateFrAndClCRFLVI));
      result.UpdateListViewItemMethods.Add(new Tuple<Type, UpdateListViewItem>(typeof(AirspaceVolume), UpdateFrAndClLVI));
      result.UpdateListViewItemMethods.Add(new Tuple<Type, UpdateListViewItem>(typeof(CompareResults<AirspaceVolume>), UpdateFrAndClCRFLVI));

      result.Columns = GetImageColumns();
      result.AddColumn("Code", "Код", 100, false, false, true);
      result.AddColumn("CodeLat", "Код лат.", 100, false, false, true);
      result.AddColumn("Name", "Название", 200, false, false, true);
      result.AddColumn("Frequencies", "Частоты", 150, false, false, true);
      result.AddColumn("CallLetter", "Позывной", 150, false, false, true);

      handlers.Add("FrequenciesAndCallLetters2", GetCloneForMerge(result,
        typeof(CompareResults<MapPoint>), UpdateFrAndClCRSLVI));

      // These four are clones of the base handler, not of the merge twin, and they receive its
      // update methods through GetClone.
      handlers.Add("FrequenciesAndCallLetters-Volumes",
        GetClone(result, "FrequenciesAndCallLetters-Volumes"));
      handlers.Add("FrequenciesAndCallLetters-Volumes2",
        GetClone(result, "FrequenciesAndCallLetters-Volumes2"));
      handlers.Add("FrequenciesAndCallLetters-Airports",
        GetClone(result, "FrequenciesAndCallLetters-Airports"));
      handlers.Add("FrequenciesAndCallLetters-Airports2",
        GetClone(result, "FrequenciesAndCallLetters-Airports2"));
    }
    protected void UpdateFrAndClLVI(ListViewItem lvi, object item)
    {
      UpdateFrAndClLVI(lvi, (AirspaceElement)item);
    }
    protected void UpdateFrAndClCRFLVI(ListViewItem lvi, object item)
    {
      CompareResults<AirspaceElement> cr = (CompareResults<AirspaceElement>)item;
      UpdateFrAndClLVI(lvi, cr.FirstObject, true, cr);
    }
    protected void UpdateFrAndClCRSLVI(ListViewItem lvi, object item)
    {
      CompareResults<AirspaceElement> cr = (CompareResults<AirspaceElement>)item;
      UpdateFrAndClLVI(lvi, cr.SecondObject, false, cr);
    }
    protected virtual void UpdateFrAndClLVI(ListViewItem lvi, AirspaceElement objItem,
      bool? smfo = null, ICompareResults cr = null)
    {
      if (BaseUpdateListViewItem(lvi, objItem, smfo, cr) == false)
      {
        if (lvi.SubItems.ContainsKey("Name") == true)
          lvi.SubItems["Name"].Text = Utils.RPNLT(objItem.Name);
        if (lvi.SubItems.ContainsKey("Code") == true)
          lvi.SubItems["Code"].Text = Utils.RPNLT(objItem.Code);
        if (lvi.SubItems.ContainsKey("CodeLat") == true)
          lvi.SubItems["CodeLat"].Text = Utils.RPNLT(objItem.CodeLat);
        // Only Airport and AirspaceVolume supply frequencies and call letters here; any other
        // element shows empty text in both columns.
        if (lvi.SubItems.ContainsKey("Frequencies") == true)
        {
          string frequencies = "";
          if (objItem is Airport) frequencies = ((Airport)objItem).Frequencies;
          if (objItem is AirspaceVolume) frequencies = ((AirspaceVolume)objItem).Frequencies;
          lvi.SubItems["Frequencies"].Text = Utils.RPNLT(frequencies);
        }
        if (lvi.SubItems.ContainsKey("CallLetter") == true)
        {
          string callLetter = "";
          if (objItem is Airport) callLetter = ((Airport)objItem).CallLetter;
          if (objItem is AirspaceVolume) callLetter = ((AirspaceVolume)objItem).CallLetter;
          lvi.SubItems["CallLetter"].Text = Utils.RPNLT(callLetter);
        }
      }
      if (object.ReferenceEquals(null, lvi.ListView) == false)
        lvi.ListView.RedrawItems(lvi.Index, lvi.Index, false);
    }

    #endregion // Создать ListViewHandler частот и позывных

    #region Создать ListViewHandler всех аэродромов, ListViewItem: AirspaceElement

    /// <summary>
    /// Handler for the Все аэродромы list. It has a single fixed group and the map handler's
    /// columns minus Type, BeginDate and EndDate.
    /// </summary>
    protected virtual void CreateAllAirportsLVH(Dictionary<string, ListViewHandler> handlers)
    {
      ListViewHandler result = new ListViewHandler("AllAirports", false)
      { SupportIconsInColumns = true };
      handlers.Add(result.Id, result);

      result.GetItemGroupMethod = (mp) => { return "Все аэродромы"; };
      result.UpdateListViewItemMethods.Add(new Tuple<Type, UpdateListViewItem>(typeof(AirspaceElement), UpdateAirportLVI));
      result.UpdateListViewItemMethods.Add(new Tuple<Type, UpdateListViewItem>(typeof(CompareResults<AirspaceElement>), UpdateAirportCRFLVI));

      result.Columns = GetImageColumns();
      result.AddColumn("Code", "Код", 150, false, false, true);
      result.AddColumn("CodeLat", "Код лат.", 150, false, false, true);
      result.AddColumn("Name", "Название", 150, false, false, true);
      result.AddColumn("LastUpdate", "Дата изменения", 150, false, false, true);
      result.AddColumn("ValidateResult", "Примечание", 250, false, false, true);

      handlers.Add("AllAirports2", GetCloneForMerge(result, typeof(CompareResults<AirspaceElement>),
        UpdateAirportCRSLVI));
    }
    protected void UpdateAirportLVI(ListViewItem lvi, object item)
    {
      UpdateAirportLVI(lvi, (AirspaceElement)item);
    }
    protected void UpdateAirportCRFLVI(ListViewItem lvi, object item)
    {
      CompareResults<AirspaceElement> cr = (CompareResults<AirspaceElement>)item;
      UpdateAirportLVI(lvi, cr.FirstObject, true, cr);
    }
    protected void UpdateAirportCRSLVI(ListViewItem lvi, object item)
    {
      CompareResults<AirspaceElement> cr = (CompareResults<AirspaceElement>)item;
      UpdateAirportLVI(lvi, cr.SecondObject, false, cr);
    }
    protected virtual void UpdateAirportLVI(ListViewItem lvi, AirspaceElement objItem,
      bool? smfo = null, ICompareResults cr = null)
    {
      if (BaseUpdateListViewItem(lvi, objItem, smfo, cr) == false)
      {
        if (lvi.SubItems.ContainsKey("Name") == true)
          lvi.SubItems["Name"].Text = Utils.RPNLT(objItem.Name);
        if (lvi.SubItems.ContainsKey("Code") == true)
          lvi.SubItems["Code"].Text = Utils.RPNLT(objItem.Code);
        if (lvi.SubItems.ContainsKey("CodeLat") == true)
          lvi.SubItems["CodeLat"].Text = Utils.RPNLT(objItem.CodeLat);
        if (lvi.SubItems.ContainsKey("LastUpdate") == true)
          lvi.SubItems["LastUpdate"].Text = objItem.LastUpdate.ToString("yyyy.MM.dd HH:mm");
      }
      if (object.ReferenceEquals(null, lvi.ListView) == false)
        lvi.ListView.RedrawItems(lvi.Index, lvi.Index, false);
    }

    #endregion // Создать ListViewHandler всех аэродромов, ListViewItem: AirspaceElement

    #region Создать ListViewHandler по зонам на карте, ListViewItem: AirspaceVolume

    /// <summary>
    /// Volumes handler. Sector rows and CompareResults&lt;Sector&gt; rows are registered
    /// separately, with the same updaters as the plain AirspaceVolume entries.
    /// </summary>
    protected virtual void CreateAirspaceVolumesLVH(Dictionary<string, ListViewHandler> handlers)
    {
      ListViewHandler result = new ListViewHandler("MapVolumes", false)
      { SupportIconsInColumns = true };
      handlers.Add(result.Id, result);

      result.GetItemGroupMethod = (av) => { return EnumHandler.GetEnumDescription(((AirspaceVolume)av).Type); };
      result.UpdateListViewItemMethods.Add(new Tuple<Type, UpdateListViewItem>(typeof(AirspaceVolume), UpdateAirspaceVolumeLVI));
      result.UpdateListViewItemMethods.Add(new Tuple<Type, UpdateListViewItem>(typeof(Sector), UpdateAirspaceVolumeLVI));
      result.UpdateListViewItemMethods.Add(new Tuple<Type, UpdateListViewItem>(typeof(CompareResults<AirspaceVolume>), UpdateAirspaceVolumeCRFLVI));
      result.UpdateListViewItemMethods.Add(new Tuple<Type, UpdateListViewItem>(typeof(CompareResults<Sector>), UpdateAirspaceVolumeCRFLVI));

      result.Columns = GetImageColumns();
      result.AddColumn("Code", "Код", 150, false, false, true);
      result.AddColumn("Name", "Название", 150, false, false, true);
      result.AddColumn("Bottom", "Нижняя граница", 150, false, false, true);
      result.AddColumn("Top", "Верхняя граница", 150, false, false, true);
      result.AddColumn("LastUpdate", "Дата изменения", 150, false, false, true);
      result.AddColumn("ValidateResult", "Примечание", 250, false, false, true);

      // The twin is stored first and then also given the second-side updater for
      // CompareResults<Sector>, so in merge mode both pair types fill rows from SecondObject.
      ListViewHandler merge = GetCloneForMerge(result, typeof(CompareResults<AirspaceVolume>),
        UpdateAirspaceVolumeCRSLVI);
      handlers.Add("MapVolumes2", merge);
      merge.UpdateListViewItemMethods.Add(new Tuple<Type, UpdateListViewItem>(typeof(CompareResults<Sector>),
        UpdateAirspaceVolumeCRSLVI));
    }
    protected void UpdateAirspaceVolumeLVI(ListViewItem lvi, object item)
    {
      UpdateAirspaceVolumeLVI(lvi, (AirspaceVolume)item);
    }
    protected void UpdateAirspaceVolumeCRFLVI(ListViewItem lvi, object item)
    {
      CompareResults<AirspaceVolume> cr = (CompareResults<AirspaceVolume>)item;
      UpdateAirspaceVolumeLVI(lvi, cr.FirstObject, true, cr);
    }
    protected void UpdateAirspaceVolumeCRSLVI(ListViewItem lvi, object item)
    {
      CompareResults<AirspaceVolume> cr = (CompareResults<AirspaceVolume>)item;
      UpdateAirspaceVolumeLVI(lvi, cr.SecondObject, false, cr);
    }
    protected virtual void UpdateAirspaceVolumeLVI(ListViewItem lvi, AirspaceVolume objItem,
      bool? smfo = null, ICompareResults cr = null)
    {
      if (BaseUpdateListViewItem(lvi, objItem, smfo, cr) == false)
      {
        if (lvi.SubItems.ContainsKey("Name") == true)
          lvi.SubItems["Name"].Text = Utils.RPNLT(objItem.Name);
        if (lvi.SubItems.ContainsKey("Code") == true)
          lvi.SubItems["Code"].Text = Utils.RPNLT(objItem.Code);
        if (lvi.SubItems.ContainsKey("Bottom") == true)
          lvi.SubItems["Bottom"].Text = objItem.Bottom.ToString();
        if (lvi.SubItems.ContainsKey("Top") == true)
          lvi.SubItems["Top"].Text = objItem.Top.ToString();
        if (lvi.SubItems.ContainsKey("LastUpdate") == true)
          lvi.SubItems["LastUpdate"].Text = objItem.LastUpdate.ToString("yyyy.MM.dd HH:mm");
      }
      if (object.ReferenceEquals(null, lvi.ListView) == false)
        lvi.ListView.RedrawItems(lvi.Index, lvi.Index, false);
    }

    #endregion // Создать ListViewHandler по зонам на карте, ListViewItem: AirspaceVolume

    #region Создать ListViewHandler по трассам на карте, ListViewItem: Airway

    /// <summary>
    /// Airways handler. It receives Manager.Map.Airways as its items at creation, before its
    /// columns are set, and groups rows by the enum description of the airway type.
    /// </summary>
    protected virtual void CreateAirwaysLVH(Dictionary<string, ListViewHandler> handlers)
    {
      ListViewHandler result = new ListViewHandler("MapAirways", false)
      { SupportIconsInColumns = true };
      handlers.Add(result.Id, result);

      result.GetItemGroupMethod = (a) => { return EnumHandler.GetEnumDescription(((Airway)a).Type); };
      result.UpdateListViewItemMethods.Add(new Tuple<Type, UpdateListViewItem>(typeof(Airway), UpdateAirwayLVI));
      result.UpdateListViewItemMethods.Add(new Tuple<Type, UpdateListViewItem>(typeof(CompareResults<Airway>), UpdateAirwayCRFLVI));
      result.SetItems(Manager.Map.Airways, null);

      result.Columns = GetImageColumns();
      result.AddColumn("Code", "Код", 150, false, false, true);
      result.AddColumn("Name", "Название", 150, false, false, true);
      result.AddColumn("LastUpdate", "Дата изменения", 150, false, false, true);
      result.AddColumn("ValidateResult", "Примечание", 250, false, false, true);

      handlers.Add("MapAirways2", GetCloneForMerge(result, typeof(CompareResults<Airway>),
        UpdateAirwayCRSLVI));
    }
    protected void UpdateAirwayLVI(ListViewItem lvi, object item)
    {
      UpdateAirwayLVI(lvi, (Airway)item);
    }
    protected void UpdateAirwayCRFLVI(ListViewItem lvi, object item)
    {
      CompareResults<Airway> cr = (CompareResults<Airway>)item;
      UpdateAirwayLVI(lvi, cr.FirstObject, true, cr);
    }
    protected void UpdateAirwayCRSLVI(ListViewItem lvi, object item)
    {
      CompareResults<Airway> cr = (CompareResults<Airway>)item;
      UpdateAirwayLVI(lvi, cr.SecondObject, false, cr);
    }
    protected virtual void UpdateAirwayLVI(ListViewItem lvi, Airway objItem,
      bool? smfo = null, ICompareResults cr = null)
    {
      if (BaseUpdateListViewItem(lvi, objItem, smfo, cr) == false)
      {
        if (lvi.SubItems.ContainsKey("Name") == true)
          lvi.SubItems["Name"].Text = Utils.RPNLT(objItem.Name);
        if (lvi.SubItems.ContainsKey("Code") == true)
          lvi.SubItems["Code"].Text = Utils.RPNLT(objItem.Code);
        if (lvi.SubItems.ContainsKey("LastUpdate") == true)
          lvi.SubItems["LastUpdate"].Text = objItem.LastUpdate.ToString("yyyy.MM.dd HH:mm");
      }
      if (object.ReferenceEquals(null, lvi.ListView) == false)
        lvi.ListView.RedrawItems(lvi.Index, lvi.Index, false);
    }

    #endregion // Создать ListViewHandler по трассам на карте, ListViewItem: Airway

    #region Создать ListViewHandler по сегментам трасс на карте, ListViewItem: AirwaySegment

    /// <summary>
    /// Segment handler. Every airway child node uses this one instance, each node passing its own
    /// airway.Parts.
    /// </summary>
    protected virtual void CreateAirwaySegmentsLVH(Dictionary<string, ListViewHandler> handlers)
    {
      ListViewHandler result = new ListViewHandler("AirwaySegments", false)
      { SupportIconsInColumns = true };
      handlers.Add(result.Id, result);

      // The rows of this handler are segments of one airway, so they all share one group.
      result.GetItemGroupMethod = (a) => { return ""; };
      result.UpdateListViewItemMethods.Add(new Tuple<Type, UpdateListViewItem>(typeof(AirwaySegment), UpdateAirwaySegmentLVI));
      result.UpdateListViewItemMethods.Add(new Tuple<Type, UpdateListViewItem>(typeof(CompareResults<AirwaySegment>), UpdateAirwaySegmentCRFLVI));

      result.Columns = GetImageColumns();
      result.AddColumn("SegmentNo", "№ сегмента", 80, false, false, true);
      result.AddColumn("Direction", "Направленность", 110, false, false, true);
      result.AddColumn("Begin", "От", 70, false, false, true);
      result.AddColumn("End", "До", 70, false, false, true);
      result.AddColumn("Length", "Длина", 60, false, false, true);
      result.AddColumn("Width", "Ширина", 60, false, false, true);
      result.AddColumn("Levels", "Высоты", 80, false, false, true);
      result.AddColumn("DirectMagneticAzimuth", "Пр.магн.угол", 90, false, false, true);
      result.AddColumn("ReturnMagneticAzimuth", "Обр.магн.угол", 90, false, false, true);
      result.AddColumn("DirectTrueAzimuth", "Пр.ист.угол", 90, false, false, true);
      result.AddColumn("ReturnTrueAzimuth", "Обр.ист.угол", 90, false, false, true);
      result.AddColumn("ValidateResult", "Примечание", 250, false, false, true);

      handlers.Add("AirwaySegments2", GetCloneForMerge(result, typeof(CompareResults<AirwaySegment>),
        UpdateAirwaySegmentCRSLVI));
    }
    protected void UpdateAirwaySegmentLVI(ListViewItem lvi, object item)
    {
      UpdateAirwaySegmentLVI(lvi, (AirwaySegment)item);
    }
    protected void UpdateAirwaySegmentCRFLVI(ListViewItem lvi, object item)
    {
      CompareResults<AirwaySegment> cr = (CompareResults<AirwaySegment>)item;
      UpdateAirwaySegmentLVI(lvi, cr.FirstObject, true, cr);
    }
    protected void UpdateAirwaySegmentCRSLVI(ListViewItem lvi, object item)
    {
      CompareResults<AirwaySegment> cr = (CompareResults<AirwaySegment>)item;
      UpdateAirwaySegmentLVI(lvi, cr.SecondObject, false, cr);
    }
    protected virtual void UpdateAirwaySegmentLVI(ListViewItem lvi, AirwaySegment objItem,
      bool? smfo = null, ICompareResults cr = null)
    {
      if (BaseUpdateListViewItem(lvi, objItem, smfo, cr) == false)
      {
        if (lvi.SubItems.ContainsKey("SegmentNo") == true)
          lvi.SubItems["SegmentNo"].Text = objItem.SegmentNo.ToString();
        if (lvi.SubItems.ContainsKey("Direction") == true)
          lvi.SubItems["Direction"].Text = Utils.RPNLT((EnumHandler.GetEnumAttachment
            (objItem.Direction)).ToString());
        if (lvi.SubItems.ContainsKey("Begin") == true)
          lvi.SubItems["Begin"].Text = objItem.Begin.ToString();
        if (lvi.SubItems.ContainsKey("End") == true)
          lvi.SubItems["End"].Text = objItem.End.ToString();
        // Length, Width and the four azimuths use three decimals, so 12.5 shows as "12.500".
        if (lvi.SubItems.ContainsKey("Length") == true)
          lvi.SubItems["Length"].Text = objItem.Length.ToString("0.000");
        if (lvi.SubItems.ContainsKey("Width") == true)
          lvi.SubItems["Width"].Text = objItem.Width.ToString("0.000");
        if (lvi.SubItems.ContainsKey("Levels") == true)
          lvi.SubItems["Levels"].Text = LevelRange.ToString(objItem.Levels);
        if (lvi.SubItems.ContainsKey("DirectMagneticAzimuth") == true)
          lvi.SubItems["DirectMagneticAzimuth"].Text = objItem.DirectMagneticAzimuth.ToString("0.000");
        if (lvi.SubItems.ContainsKey("ReturnMagneticAzimuth") == true)
          lvi.SubItems["ReturnMagneticAzimuth"].Text = objItem.ReturnMagneticAzimuth.ToString("0.000");
        if (lvi.SubItems.ContainsKey("DirectTrueAzimuth") == true)
          lvi.SubItems["DirectTrueAzimuth"].Text = objItem.DirectTrueAzimuth.ToString("0.000");
        if (lvi.SubItems.ContainsKey("ReturnTrueAzimuth") == true)
          lvi.SubItems["ReturnTrueAzimuth"].Text = objItem.ReturnTrueAzimuth.ToString("0.000");
      }
      if (object.ReferenceEquals(null, lvi.ListView) == false)
        lvi.ListView.RedrawItems(lvi.Index, lvi.Index, false);
    }

    #endregion // Создать ListViewHandler по сегментам трасс на карте, ListViewItem: AirwaySegment

    #region Создать ListViewHandler по воздушным суднам (типов) на карте, ListViewItem: AircraftType

    /// <summary>
    /// Aircraft types handler over AircraftType.Types, with rows grouped by Category.ToString().
    /// The Type column shows the type's Name, and the CruiserSpeed, MaximumAltitude and
    /// MaximumRange columns take objItem.Vk, Hmax and Dmax as plain ToString text.
    /// </summary>
    protected virtual void CreateAircraftTypesLVH(Dictionary<string, ListViewHandler> handlers)
    {
      ListViewHandler result = new ListViewHandler("MapAircraftTypes", false)
      { SupportIconsInColumns = true };
      handlers.Add(result.Id, result);

      result.GetItemGroupMethod = (at) => { return ((AircraftType)at).Category.ToString(); };
      result.UpdateListViewItemMethods.Add(new Tuple<Type, UpdateListViewItem>(typeof(AircraftType),
        UpdateAircraftTypeLVI));
      result.UpdateListViewItemMethods.Add(new Tuple<Type, UpdateListViewItem>(typeof(CompareResults<AircraftType>),
        UpdateAircraftTypeCRFLVI));
      result.SetItems(AircraftType.Types, null);

      result.Columns = GetImageColumns();
      result.AddColumn("Code", "Код", 150, false, false, true);
      result.AddColumn("Type", "Type", 150, false, false, true);
      result.AddColumn("CruiserSpeed", "Крейсерская скорость", 150, false, false, true);
      result.AddColumn("MaximumAltitude", "Максимальная высота", 150, false, false, true);
      result.AddColumn("MaximumRange", "Максимальная дальность", 150, false, false, true);
      result.AddColumn("ValidateResult", "Примечание", 250, false, false, true);

      handlers.Add("MapAircraftTypes2", GetCloneForMerge(result, typeof(CompareResults<AircraftType>), UpdateAircraftTypeCRSLVI));
    }
    protected void UpdateAircraftTypeLVI(ListViewItem lvi, object item)
    {
      UpdateAircraftTypeLVI(lvi, (AircraftType)item);
    }
    protected void UpdateAircraftTypeCRFLVI(ListViewItem lvi, object item)
    {
      CompareResults<AircraftType> cr = (CompareResults<AircraftType>)item;
      UpdateAircraftTypeLVI(lvi, cr.FirstObject, true, cr);
    }
    protected void UpdateAircraftTypeCRSLVI(ListViewItem lvi, object item)
    {
      CompareResults<AircraftType> cr = (CompareResults<AircraftType>)item;
      UpdateAircraftTypeLVI(lvi, cr.SecondObject, false, cr);
    }
    protected virtual void UpdateAircraftTypeLVI(ListViewItem lvi, AircraftType objItem,
      bool? smfo = null, ICompareResults cr = null)
    {
      if (BaseUpdateListViewItem(lvi, objItem, smfo, cr) == false)
      {
        if (lvi.SubItems.ContainsKey("Code") == true)
          lvi.SubItems["Code"].Text = Utils.RPNLT(objItem.Code);
        if (lvi.SubItems.ContainsKey("Type") == true)
          lvi.SubItems["Type"].Text = Utils.RPNLT(objItem.Name);
        if (lvi.SubItems.ContainsKey("CruiserSpeed") == true)
          lvi.SubItems["CruiserSpeed"].Text = objItem.Vk.ToString();
        if (lvi.SubItems.ContainsKey("MaximumAltitude") == true)
          lvi.SubItems["MaximumAltitude"].Text = objItem.Hmax.ToString();
        if (lvi.SubItems.ContainsKey("MaximumRange") == true)
          lvi.SubItems["MaximumRange"].Text = objItem.Dmax.ToString();
      }
      if (object.ReferenceEquals(null, lvi.ListView) == false)
        lvi.ListView.RedrawItems(lvi.Index, lvi.Index, false);
    }

    #endregion // Создать ListViewHandler по воздушным суднам (типов) на карте, ListViewItem: AircraftType

    #region Создать ListViewHandler по парку ВС на карте, ListViewItem: Fleet

    /// <summary>
    /// Fleet handler over AircraftType.Fleet with one fixed group. Company and Type are objects
    /// shown through their ToString.
    /// </summary>
    protected virtual void CreateFleetLVH(Dictionary<string, ListViewHandler> handlers)
    {
      ListViewHandler result = new ListViewHandler("AircraftTypesFleet", false)
      { SupportIconsInColumns = true };
      handlers.Add(result.Id, result);

      result.GetItemGroupMethod = (fl) => { return "Справочник парка ВС"; };
      result.UpdateListViewItemMethods.Add(new Tuple<Type, UpdateListViewItem>(typeof(Fleet), UpdateFleetLVI));
      result.UpdateListViewItemMethods.Add(new Tuple<Type, UpdateListViewItem>(typeof(CompareResults<Fleet>), UpdateFleetCRFLVI));
      result.SetItems(AircraftType.Fleet, null);

      result.Columns = GetImageColumns();
      result.AddColumn("RegNumber", "Бортовой номер", 150, false, false, true);
      result.AddColumn("Company", "Авиакомпания", 150, false, false, true);
      result.AddColumn("Type", "Тип ВС", 150, false, false, true);
      result.AddColumn("ValidateResult", "Примечание", 250, false, false, true);

      handlers.Add("AircraftTypesFleet2", GetCloneForMerge(result, typeof(CompareResults<Fleet>),
        UpdateFleetCRSLVI));
    }
    protected void UpdateFleetLVI(ListViewItem lvi, object item)
    {
      UpdateFleetLVI(lvi, (Fleet)item);
    }
    protected void UpdateFleetCRFLVI(ListViewItem lvi, object item)
    {
      CompareResults<Fleet> cr = (CompareResults<Fleet>)item;
      UpdateFleetLVI(lvi, cr.FirstObject, true, cr);
    }
    protected void UpdateFleetCRSLVI(ListViewItem lvi, object item)
    {
      CompareResults<Fleet> cr = (CompareResults<Fleet>)item;
      UpdateFleetLVI(lvi, cr.SecondObject, false, cr);
    }
    protected virtual void UpdateFleetLVI(ListViewItem lvi, Fleet objItem, bool? smfo = null,
      ICompareResults cr = null)
    {
      if (BaseUpdateListViewItem(lvi, objItem, smfo, cr) == false)
      {
        if (lvi.SubItems.ContainsKey("RegNumber") == true)
          lvi.SubItems["RegNumber"].Text = Utils.RPNLT(objItem.RegNumber);
        if (lvi.SubItems.ContainsKey("Company") == true)
          lvi.SubItems["Company"].Text = (object.ReferenceEquals(null, objItem.Company) == true) ?
            "" : Utils.RPNLT(objItem.Company.ToString());
        if (lvi.SubItems.ContainsKey("Type") == true)
          lvi.SubItems["Type"].Text = (object.ReferenceEquals(null, objItem.Type) == true) ? ""
            : Utils.RPNLT(objItem.Type.ToString());
      }
      if (object.ReferenceEquals(null, lvi.ListView) == false)
        lvi.ListView.RedrawItems(lvi.Index, lvi.Index, false);
    }

    #endregion // Создать ListViewHandler по парку ВС на карте, ListViewItem: Fleet

    #region Создать ListViewHandler по категориям на карте, ListViewItem: AircraftPerformanceCategory

    /// <summary>
    /// Categories handler over AircraftType.Categories with a single empty group. Every numeric
    /// column shows the field's plain ToString.
    /// </summary>
    protected virtual void CreateAircraftCategoriesLVH(Dictionary<string, ListViewHandler> handlers)
    {
      ListViewHandler result = new ListViewHandler("MapAircraftTypeCategories", false)
      { SupportIconsInColumns = true };
      handlers.Add(result.Id, result);

      result.GetItemGroupMethod = (at) => { return ""; };
      result.UpdateListViewItemMethods.Add(new Tuple<Type, UpdateListViewItem>(typeof(AircraftPerformanceCategory),
        UpdateAircraftCategoriesLVI));
      result.UpdateListViewItemMethods.Add(new Tuple<Type, UpdateListViewItem>(typeof(CompareResults<AircraftPerformanceCategory>),
        UpdateAircraftCategoriesCRFLVI));
      result.SetItems(AircraftType.Categories, null);

      result.Columns = GetImageColumns();
      result.AddColumn("ID", "№ категории", 100, false, false, true);
      result.AddColumn("BaseType", "Базовый тип", 100, false, false, true);
      result.AddColumn("Vk", "Крейсерская скорость", 130, false, false, true);
      result.AddColumn("Vo", "Скорость отрыва", 100, false, false, true);
      result.AddColumn("Vp", "Скорость посадки", 120, false, false, true);
      result.AddColumn("Hk", "Крейсерская высота", 120, false, false, true);
      result.AddColumn("MinIAS", "Минимальная приборная скорость", 200, false, false, true);
      result.AddColumn("MaxIAS", "Максимальная приборная скорость", 200, false, false, true);
      result.AddColumn("ValidateResult", "Примечание", 250, false, false, true);

      handlers.Add("MapAircraftTypeCategories2", GetCloneForMerge(result, typeof(CompareResults<AircraftPerformanceCategory>),
        UpdateAircraftCategoriesCRSLVI));
    }
    protected void UpdateAircraftCategoriesLVI(ListViewItem lvi, object item)
    {
      UpdateAircraftCategoriesLVI(lvi, (AircraftPerformanceCategory)item);
    }
    protected void UpdateAircraftCategoriesCRFLVI(ListViewItem lvi, object item)
    {
      CompareResults<AircraftPerformanceCategory> cr = (CompareResults<AircraftPerformanceCategory>)item;
      UpdateAircraftCategoriesLVI(lvi, cr.FirstObject, true, cr);
    }
    protected void UpdateAircraftCategoriesCRSLVI(ListViewItem lvi, object item)
    {
      CompareResults<AircraftPerformanceCategory> cr = (CompareResults<AircraftPerformanceCategory>)item;
      UpdateAircraftCategoriesLVI(lvi, cr.SecondObject, false, cr);
    }
    protected virtual void UpdateAircraftCategoriesLVI(ListViewItem lvi, AircraftPerformanceCategory objItem,
      bool? smfo = null, ICompareResults cr = null)
    {
      if (BaseUpdateListViewItem(lvi, objItem, smfo, cr) == false)
      {
        if (lvi.SubItems.ContainsKey("ID") == true)
          lvi.SubItems["ID"].Text = objItem.ID.ToString();
        if (lvi.SubItems.ContainsKey("BaseType") == true)
          lvi.SubItems["BaseType"].Text = Utils.RPNLT(objItem.BaseType);
        if (lvi.SubItems.ContainsKey("Vk") == true)
          lvi.SubItems["Vk"].Text = objItem.Vk.ToString();
        if (lvi.SubItems.ContainsKey("Vo") == true)
          lvi.SubItems["Vo"].Text = objItem.Vo.ToString();
        if (lvi.SubItems.ContainsKey("Vp") == true)
          lvi.SubItems["Vp"].Text = objItem.Vp.ToString();
        if (lvi.SubItems.ContainsKey("Hk") == true)
          lvi.SubItems["Hk"].Text = objItem.Hk.ToString();
        if (lvi.SubItems.ContainsKey("MinIAS") == true)
          lvi.SubItems["MinIAS"].Text = objItem.MinIAS.ToString();
        if (lvi.SubItems.ContainsKey("MaxIAS") == true)
          lvi.SubItems["MaxIAS"].Text = objItem.MaxIAS.ToString();
      }
      if (object.ReferenceEquals(null, lvi.ListView) == false)
        lvi.ListView.RedrawItems(lvi.Index, lvi.Index, false);
    }

    #endregion // Создать ListViewHandler по категориям на карте, ListViewItem: AircraftPerformanceCategory

    #region Создать ListViewHandler по времени захода/восхода, ListViewItem: DayLightStateTimes

    /// <summary>
    /// Sunrise and sunset directory with one fixed group. The Date column uses day, month, year
    /// order with two-digit day and month, and the four time columns use the values' own ToString.
    /// </summary>
    protected virtual void CreateDayLightStateTimesLVH(Dictionary<string, ListViewHandler> handlers)
    {
      ListViewHandler result = new ListViewHandler("MapDayLightStateTimes", false)
      { SupportIconsInColumns = true };
      handlers.Add(result.Id, result);

      result.GetItemGroupMethod = (t) => { return "Справочник времен захода/восхода"; };
      result.UpdateListViewItemMethods.Add(new Tuple<Type, UpdateListViewItem>
        (typeof(DayLightStateTimes), UpdateDayLightStateTimesLVI));
      result.UpdateListViewItemMethods.Add(new Tuple<Type, UpdateListViewItem>(typeof(CompareResults<DayLightStateTimes>),
        UpdateDayLightStateTimesCRFLVI));
      result.SetItems(DayLightStateTimes.Times, null);

      result.Columns = GetImageColumns();
      result.AddColumn("Date", "Дата", 150, false, false, true);
      result.AddColumn("Sunrise", "Начало восхода", 150, false, false, true);
      result.AddColumn("Day", "Окончание восхода", 150, false, false, true);
      result.AddColumn("Sunset", "Начало захода", 150, false, false, true);
      result.AddColumn("Night", "Окончание захода", 150, false, false, true);
      result.AddColumn("ValidateResult", "Примечание", 250, false, false, true);

      handlers.Add("MapDayLightStateTimes2", GetCloneForMerge(result, typeof(CompareResults<DayLightStateTimes>),
        UpdateDayLightStateTimesCRSLVI));
    }
    protected void UpdateDayLightStateTimesLVI(ListViewItem lvi, object item)
    {
      UpdateDayLightStateTimesLVI(lvi, (DayLightStateTimes)item);
    }
    protected void UpdateDayLightStateTimesCRFLVI(ListViewItem lvi, object item)
    {
      CompareResults<DayLightStateTimes> cr = (CompareResults<DayLightStateTimes>)item;
      UpdateDayLightStateTimesLVI(lvi, cr.FirstObject, true, cr);
    }
    protected void UpdateDayLightStateTimesCRSLVI(ListViewItem lvi, object item)
    {
      CompareResults<DayLightStateTimes> cr = (CompareResults<DayLightStateTimes>)item;
      UpdateDayLightStateTimesLVI(lvi, cr.SecondObject, false, cr);
    }
    protected virtual void UpdateDayLightStateTimesLVI(ListViewItem lvi, DayLightStateTimes objItem,
      bool? smfo = null, ICompareResults cr = null)
    {
      if (BaseUpdateListViewItem(lvi, objItem, smfo, cr) == false)
      {
        if (lvi.SubItems.ContainsKey("Date") == true)
          lvi.SubItems["Date"].Text = objItem.Date.ToString("dd.MM.yyyy");
        if (lvi.SubItems.ContainsKey("Sunrise") == true)
          lvi.SubItems["Sunrise"].Text = objItem.Sunrise.ToString();
        if (lvi.SubItems.ContainsKey("Day") == true)
          lvi.SubItems["Day"].Text = objItem.Day.ToString();
        if (lvi.SubItems.ContainsKey("Sunset") == true)
          lvi.SubItems["Sunset"].Text = objItem.Sunset.ToString();
        if (lvi.SubItems.ContainsKey("Night") == true)
          lvi.SubItems["Night"].Text = objItem.Night.ToString();
      }
      if (object.ReferenceEquals(null, lvi.ListView) == false)
        lvi.ListView.RedrawItems(lvi.Index, lvi.Index, false);
    }

    #endregion // Создать ListViewHandler времен захода/восхода, ListViewItem: DayLightStateTimes

    #region Создать ListViewHandler по адресам АФТН, ListViewItem: AftnAddress

    /// <summary>
    /// AFTN address directory with one fixed group. All five text columns pass through Utils.RPNLT.
    /// </summary>
    protected virtual void CreateAftnAddressesLVH(Dictionary<string, ListViewHandler> handlers)
    {
      ListViewHandler result = new ListViewHandler("MapAftnAddress", false)
      { SupportIconsInColumns = true };
      handlers.Add(result.Id, result);

      result.GetItemGroupMethod = (t) => { return "Справочник адресов АФТН"; };
      result.UpdateListViewItemMethods.Add(new Tuple<Type, UpdateListViewItem>(typeof(AftnAddress),
        UpdateAftnAddressesLVI));
      result.UpdateListViewItemMethods.Add(new Tuple<Type, UpdateListViewItem>(typeof(CompareResults<AftnAddress>),
        UpdateAftnAddressesCRFLVI));
      result.SetItems(AftnAddress.Addresses, null);

      result.Columns = GetImageColumns();
      result.AddColumn("Address", "АФТН адрес", 150, false, false, true);
      result.AddColumn("AgencyName", "Назв.орг.(службы)", 150, false, false, true);
      result.AddColumn("Manager", "ФИО руководителя", 150, false, false, true);
      result.AddColumn("Telephone", "Телефон", 150, false, false, true);
      result.AddColumn("Description", "Описание", 150, false, false, true);
      result.AddColumn("ValidateResult", "Примечание", 250, false, false, true);

      handlers.Add("MapAftnAddress2", GetCloneForMerge(result, typeof(CompareResults<AftnAddress>),
        UpdateAftnAddressesCRSLVI));
    }
    protected void UpdateAftnAddressesLVI(ListViewItem lvi, object item)
    {
      UpdateAftnAddressesLVI(lvi, (AftnAddress)item);
    }
    protected void UpdateAftnAddressesCRFLVI(ListViewItem lvi, object item)
    {
      CompareResults<AftnAddress> cr = (CompareResults<AftnAddress>)item;
      UpdateAftnAddressesLVI(lvi, cr.FirstObject, true, cr);
    }
    protected void UpdateAftnAddressesCRSLVI(ListViewItem lvi, object item)
    {
      CompareResults<AftnAddress> cr = (CompareResults<AftnAddress>)item;
      UpdateAftnAddressesLVI(lvi, cr.SecondObject, false, cr);
    }
    protected virtual void UpdateAftnAddressesLVI(ListViewItem lvi, AftnAddress objItem,
      bool? smfo = null, ICompareResults cr = null)
    {
      if (BaseUpdateListViewItem(lvi, objItem, smfo, cr) == false)
      {
        if (lvi.SubItems.ContainsKey("Address") == true)
          lvi.SubItems["Address"].Text = Utils.RPNLT(objItem.Address);
        if (lvi.SubItems.ContainsKey("AgencyName") == true)
          lvi.SubItems["AgencyName"].Text = Utils.RPNLT(objItem.AgencyName);
        if (lvi.SubItems.ContainsKey("Manager") == true)
          lvi.SubItems["Manager"].Text = Utils.RPNLT(objItem.Manager);
        if (lvi.SubItems.ContainsKey("Telephone") == true)
          lvi.SubItems["Telephone"].Text = Utils.RPNLT(objItem.Telephone);
        if (lvi.SubItems.ContainsKey("Description") == true)
          lvi.SubItems["Description"].Text = Utils.RPNLT(objItem.Description);
      }
      if (object.ReferenceEquals(null, lvi.ListView) == false)
        lvi.ListView.RedrawItems(lvi.Index, lvi.Index, false);
    }

    #endregion // Создать ListViewHandler по адресам АФТН, ListViewItem: AftnAddress

    #region Создать ListViewHandler по авиакомпаниям, ListViewItem: Company

    /// <summary>
    /// Company directory with one fixed group. The column keyed ICAO shows CodeLat, and the column
    /// keyed Telex shows the Telex field.
    /// </summary>
    protected virtual void CreateCompanysLVH(Dictionary<string, ListViewHandler> handlers)
    {
      ListViewHandler result = new ListViewHandler("MapCompanies", false)
      { SupportIconsInColumns = true };
      handlers.Add(result.Id, result);

      result.GetItemGroupMethod = (t) => { return "Справочник авиакомпаний"; };
      result.UpdateListViewItemMethods.Add(new Tuple<Type, UpdateListViewItem>(typeof(Company), UpdateCompanyLVI));
      result.UpdateListViewItemMethods.Add(new Tuple<Type, UpdateListViewItem>(typeof(CompareResults<Company>), UpdateCompanyCRFLVI));
      result.SetItems(Company.Companies, null);

      result.Columns = GetImageColumns();
      result.AddColumn("Code", "Код", 150, false, false, true);
      result.AddColumn("ICAO", "Код лат.", 150, false, false, true);
      result.AddColumn("Name", "Название", 150, false, false, true);
      result.AddColumn("Telex", "Телефон", 150, false, false, true);
      result.AddColumn("Fax", "Факс", 150, false, false, true);
      result.AddColumn("Address", "Адрес", 150, false, false, true);
      result.AddColumn("Aftn", "АФТН", 150, false, false, true);
      result.AddColumn("ValidateResult", "Примечание", 250, false, false, true);

      handlers.Add("MapCompanies2", GetCloneForMerge(result, typeof(CompareResults<Company>),
        UpdateCompanyCRSLVI));
    }
    protected void UpdateCompanyLVI(ListViewItem lvi, object item)
    {
      UpdateCompanyLVI(lvi, (Company)item);
    }
    protected void UpdateCompanyCRFLVI(ListViewItem lvi, object item)
    {
      CompareResults<Company> cr = (CompareResults<Company>)item;
      UpdateCompanyLVI(lvi, cr.FirstObject, true, cr);
    }
    protected void UpdateCompanyCRSLVI(ListViewItem lvi, object item)
    {
      CompareResults<Company> cr = (CompareResults<Company>)item;
      UpdateCompanyLVI(lvi, cr.SecondObject, false, cr);
    }
    protected virtual void UpdateCompanyLVI(ListViewItem lvi, Company objItem,
      bool? smfo = null, ICompareResults cr = null)
    {
      if (BaseUpdateListViewItem(lvi, objItem, smfo, cr) == false)
      {
        if (lvi.SubItems.ContainsKey("Code") == true)
          lvi.SubItems["Code"].Text = Utils.RPNLT(objItem.Code);
        if (lvi.SubItems.ContainsKey("Name") == true)
          lvi.SubItems["Name"].Text = Utils.RPNLT(objItem.Name);
        if (lvi.SubItems.ContainsKey("ICAO") == true)
          lvi.SubItems["ICAO"].Text = Utils.RPNLT(objItem.CodeLat);
        if (lvi.SubItems.ContainsKey("Telex") == true)
          lvi.SubItems["Telex"].Text = Utils.RPNLT(objItem.Telex);
        if (lvi.SubItems.ContainsKey("Fax") == true)
          lvi.SubItems["Fax"].Text = Utils.RPNLT(objItem.Fax);
        if (lvi.SubItems.ContainsKey("Address") == true)
          lvi.SubItems["Address"].Text = Utils.RPNLT(objItem.Address);
        if (lvi.SubItems.ContainsKey("Aftn") == true)
          lvi.SubItems["Aftn"].Text = Utils.RPNLT(objItem.Aftn);
      }
      if (object.ReferenceEquals(null, lvi.ListView) == false)
        lvi.ListView.RedrawItems(lvi.Index, lvi.Index, false);
    }

    #endregion // Создать ListViewHandler по авиакомпаниям, ListViewItem: Company

    #region Создать ListViewHandler по литерам, ListViewItem: Litera

    /// <summary>
    /// Litera directory. It is the only handler here with AutoUpdateOnItemChanges set, and the flag
    /// is set before the items are assigned.
    /// </summary>
    protected virtual void CreateLiterasLVH(Dictionary<string, ListViewHandler> handlers)
    {
      ListViewHandler result = new ListViewHandler("MapLiteras", false)
      { SupportIconsInColumns = true };
      handlers.Add(result.Id, result);

      result.AutoUpdateOnItemChanges = true;
      result.GetItemGroupMethod = (t) => { return "Справочник по литерам"; };
      result.UpdateListViewItemMethods.Add(new Tuple<Type, UpdateListViewItem>(typeof(Litera),
        UpdateLiteraLVI));
      result.UpdateListViewItemMethods.Add(new Tuple<Type, UpdateListViewItem>(typeof(CompareResults<Litera>),
        UpdateLiteraCRFLVI));
      result.SetItems(Litera.Literas, null);

      result.Columns = GetImageColumns();
      result.AddColumn("Value", "Значение", 150, false, false, true);
      result.AddColumn("Description", "Описание", 150, false, false, true);
      result.AddColumn("ValidateResult", "Примечание", 250, false, false, true);

      handlers.Add("MapLiteras2", GetCloneForMerge(result, typeof(CompareResults<Litera>),
        UpdateLiteraCRSLVI));
    }
    protected void UpdateLiteraLVI(ListViewItem lvi, object item)
    {
      UpdateLiteraLVI(lvi, (Litera)item);
    }
    protected void UpdateLiteraCRFLVI(ListViewItem lvi, object item)
    {
      CompareResults<Litera> cr = (CompareResults<Litera>)item;
      UpdateLiteraLVI(lvi, cr.FirstObject, true, cr);
    }
    protected void UpdateLiteraCRSLVI(ListViewItem lvi, object item)
    {
      CompareResults<Litera> cr = (CompareResults<Litera>)item;
      UpdateLiteraLVI(lvi, cr.SecondObject, false, cr);
    }
    protected virtual void UpdateLiteraLVI(ListViewItem lvi, Litera objItem,
      bool? smfo = null, ICompareResults cr = null)
    {
      if (BaseUpdateListViewItem(lvi, objItem, smfo, cr) == false)
      {
        if (lvi.SubItems.ContainsKey("Value") == true)
          lvi.SubItems["Value"].Text = Utils.RPNLT(objItem.Value);
        if (lvi.SubItems.ContainsKey("Description") == true)
          lvi.SubItems["Description"].Text = Utils.RPNLT(objItem.Description);
      }
      if (object.ReferenceEquals(null, lvi.ListView) == false)
        lvi.ListView.RedrawItems(lvi.Index, lvi.Index, false);
    }

    #endregion // Создать ListViewHandler по литерам, ListViewItem: Litera

    #region Создать ListViewHandler маршрутов, ListViewItem: FlightRoute

    /// <summary>
    /// Routes handler over Manager.Map.Routes, with one fixed group and two user filters for
    /// finding routes by their points.
    /// </summary>
    protected virtual void CreateFlightRoutesLVH(Dictionary<string, ListViewHandler> handlers)
    {
      ListViewHandler result = new ListViewHandler("MapRoutes", false)
      { SupportIconsInColumns = true };
      handlers.Add(result.Id, result);

      result.GetItemGroupMethod = (t) => { return "Маршруты"; };
      result.UpdateListViewItemMethods.Add(new Tuple<Type, UpdateListViewItem>(typeof(FlightRoute),
        UpdateFlightRouteLVI));
      result.UpdateListViewItemMethods.Add(new Tuple<Type, UpdateListViewItem>(typeof(CompareResults<FlightRoute>),
        UpdateFlightRouteCRFLVI));
      result.SetItems(Manager.Map.Routes, null);

      result.Columns = GetImageColumns();
      result.AddColumn("Code", "Код", 150, false, false, true);
      result.AddColumn("Name", "Название", 150, false, false, true);
      result.AddColumn("Route", "Маршрут", 150, false, false, true);
      result.AddColumn("ValidateResult", "Примечание", 250, false, false, true);

      // Both user filters follow one rule, each with its own search text in Tag. A FlightRoute row
      // passes when any point's Code, CodeLat or Name contains the text, ignoring case, and rows
      // whose Tag is not a FlightRoute always pass. Example: the text "ab" matches a route through
      // a point coded "XABY".
      Filter<ListViewItem> filter1 = new Filter<ListViewItem>("Точка 1", (lvi, filter) =>
        { string text = (string)filter.Tag;
          if (lvi.Tag is FlightRoute) { FlightRoute fr = (FlightRoute)lvi.Tag;
            return ! object.ReferenceEquals(null, fr.Points.Find(ae => { return ae.Code.IndexOf(text,
          StringComparison.OrdinalIgnoreCase) >= 0 || ae.CodeLat.IndexOf(text,
          StringComparison.OrdinalIgnoreCase) >= 0 || ae.Name.IndexOf(text,
          StringComparison.OrdinalIgnoreCase) >= 0; })); } return true; });
      Filter<ListViewItem> filter2 = new Filter<ListViewItem>("Точка 2", (lvi, filter) =>
        { string text = (string)filter.Tag;
          if (lvi.Tag is FlightRoute) { FlightRoute fr = (FlightRoute)lvi.Tag;
            return ! object.ReferenceEquals(null, fr.Points.Find(ae => { return ae.Code.IndexOf(text,
          StringComparison.OrdinalIgnoreCase) >= 0 || ae.CodeLat.IndexOf(text,
          StringComparison.OrdinalIgnoreCase) >= 0 || ae.Name.IndexOf(text,
          StringComparison.OrdinalIgnoreCase) >= 0; })); } return true; } );
      result.UserFilters.Add(filter1);
      result.UserFilters.Add(filter2);

      handlers.Add("MapRoutes2", GetCloneForMerge(result, typeof(CompareResults<FlightRoute>),
        UpdateFlightRouteCRSLVI));
    }
    protected void UpdateFlightRouteLVI(ListViewItem lvi, object item)
    {
      UpdateFlightRouteLVI(lvi, (FlightRoute)item);
    }
    protected void UpdateFlightRouteCRFLVI(ListViewItem lvi, object item)
    {
      CompareResults<FlightRoute> cr = (CompareResults<FlightRoute>)item;
      UpdateFlightRouteLVI(lvi, cr.FirstObject, true, cr);
    }
    protected void UpdateFlightRouteCRSLVI(ListViewItem lvi, object item)
    {
      CompareResults<FlightRoute> cr = (CompareResults<FlightRoute>)item;
      UpdateFlightRouteLVI(lvi, cr.SecondObject, false, cr);
    }
    protected virtual void UpdateFlightRouteLVI(ListViewItem lvi, FlightRoute objItem,
      bool? smfo = null, ICompareResults cr = null)
    {
      if (BaseUpdateListViewItem(lvi, objItem, smfo, cr) == false)
      {
        if (lvi.SubItems.ContainsKey("Code") == true)
          lvi.SubItems["Code"].Text = Utils.RPNLT(objItem.Code);
        if (lvi.SubItems.ContainsKey("Route") == true)
          lvi.SubItems["Route"].Text = Utils.RPNLT(objItem.Route);
        if (lvi.SubItems.ContainsKey("Name") == true)
          lvi.SubItems["Name"].Text = Utils.RPNLT(objItem.Name);
      }
      if (object.ReferenceEquals(null, lvi.ListView) == false)
        lvi.ListView.RedrawItems(lvi.Index, lvi.Index, false);
    }

    #endregion // Создать ListViewHandler маршрутов, ListViewItem: FlightRoute

    #region Создать ListViewHandler электронных контактов, ListViewItem: EMailContact

    /// <summary>
    /// E-mail contacts handler over EMailContact.Contacts, with a single empty group and three text
    /// columns.
    /// </summary>
    protected virtual void CreateEMailContactLVH(Dictionary<string, ListViewHandler> handlers)
    {
      ListViewHandler result = new ListViewHandler("MapEMailContacts", false)
      { SupportIconsInColumns = true };
      handlers.Add(result.Id, result);

      result.GetItemGroupMethod = (t) => { return ""; };
      result.UpdateListViewItemMethods.Add(new Tuple<Type, UpdateListViewItem>(typeof(EMailContact),
        UpdateEMailContactLVI));
      result.UpdateListViewItemMethods.Add(new Tuple<Type, UpdateListViewItem>(typeof(CompareResults<EMailContact>),
        UpdateEMailContactCRFLVI));
      result.SetItems(EMailContact.Contacts, null);

      result.Columns = GetImageColumns();
      result.AddColumn("Name", "Имя", 150, false, false, true);
      result.AddColumn("Organization", "Организация", 150, false, false, true);
      result.AddColumn("EMail", "E-Mail", 150, false, false, true);
      result.AddColumn("ValidateResult", "Примечание", 250, false, false, true);

      handlers.Add("MapEMailContacts2", GetCloneForMerge(result, typeof(CompareResults<EMailContact>),
        UpdateEMailContactCRSLVI));
    }

    protected void UpdateEMailContactLVI(ListViewItem lvi, object item)
    {
      UpdateEMailContactLVI(lvi, (EMailContact)item);
    }
    protected void UpdateEMailContactCRFLVI(ListViewItem lvi, object item)
    {
      CompareResults<EMailContact> cr = (CompareResults<EMailContact>)item;
      UpdateEMailContactLVI(lvi, cr.FirstObject, true, cr);
    }
    protected void UpdateEMailContactCRSLVI(ListViewItem lvi, object item)
    {
      CompareResults<EMailContact> cr = (CompareResults<EMailContact>)item;
      UpdateEMailContactLVI(lvi, cr.SecondObject, false, cr);
    }
    protected virtual void UpdateEMailContactLVI(ListViewItem lvi, EMailContact objItem,
      bool? smfo = null, ICompareResults cr = null)
    {
      if (BaseUpdateListViewItem(lvi, objItem, smfo, cr) == false)
      {
        if (lvi.SubItems.ContainsKey("Name") == true)
          lvi.SubItems["Name"].Text = Utils.RPNLT(objItem.Name);
        if (lvi.SubItems.ContainsKey("Organization") == true)
          lvi.SubItems["Organization"].Text = Utils.RPNLT(objItem.Organization);
        if (lvi.SubItems.ContainsKey("EMail") == true)
          lvi.SubItems["EMail"].Text = Utils.RPNLT(objItem.EMail);
      }
      if (object.ReferenceEquals(null, lvi.ListView) == false)
        lvi.ListView.RedrawItems(lvi.Index, lvi.Index, false);
    }

    #endregion // Создать ListViewHandler электронных контактов, ListViewItem: EMailContact

    #region Создать ListViewHandler по метеосетке, ListViewItem: MeteoGridCells

    /// <summary>
    /// Meteo grid handler. It has no ValidateResult column, so if a cell implements IValidate,
    /// validation can still set the tooltip but writes no note text.
    /// </summary>
    protected virtual void CreateMeteoGridCellsLVH(Dictionary<string, ListViewHandler> handlers)
    {
      ListViewHandler result = new ListViewHandler("MapMeteoGridCells", false)
      { SupportIconsInColumns = true };
      handlers.Add(result.Id, result);

      result.GetItemGroupMethod = (t) => { return ""; };
      result.UpdateListViewItemMethods.Add(new Tuple<Type, UpdateListViewItem>(typeof(MeteoGridCell),
        UpdateMeteoGridCellLVI));
      result.UpdateListViewItemMethods.Add(new Tuple<Type, UpdateListViewItem>(typeof(CompareResults<MeteoGridCell>),
        UpdateMeteoGridCellCRFLVI));
      result.SetItems(MeteoGridCell.Cells, null);

      result.Columns = GetImageColumns();
      result.AddColumn("Code", "Код", 150, false, false, true);
      result.AddColumn("LeftUpCorner", "Положение", 250, false, false, true);
      result.AddColumn("Width", "Ширина", 150, false, false, true);
      result.AddColumn("Height", "Высота", 150, false, false, true);

      handlers.Add("MapMeteoGridCells2", GetCloneForMerge(result, typeof(CompareResults<MeteoGridCell>),
        UpdateMeteoGridCellCRSLVI));
    }
    protected void UpdateMeteoGridCellLVI(ListViewItem lvi, object item)
    {
      UpdateMeteoGridCellLVI(lvi, (MeteoGridCell)item);
    }
    protected void UpdateMeteoGridCellCRFLVI(ListViewItem lvi, object item)
    {
      CompareResults<MeteoGridCell> cr = (CompareResults<MeteoGridCell>)item;
      UpdateMeteoGridCellLVI(lvi, cr.FirstObject, true, cr);
    }
    protected void UpdateMeteoGridCellCRSLVI(ListViewItem lvi, object item)
    {
      CompareResults<MeteoGridCell> cr = (CompareResults<MeteoGridCell>)item;
      UpdateMeteoGridCellLVI(lvi, cr.SecondObject, false, cr);
    }
    protected virtual void UpdateMeteoGridCellLVI(ListViewItem lvi, MeteoGridCell objItem,
      bool? smfo = null, ICompareResults cr = null)
    {
      if (BaseUpdateListViewItem(lvi, objItem, smfo, cr) == false)
      {
        if (lvi.SubItems.ContainsKey("Code") == true)
          lvi.SubItems["Code"].Text = Utils.RPNLT(objItem.Code);
        // The upper-left corner is formatted like point coordinates, with Telegram15sp and then
        // lowercasing.
        if (lvi.SubItems.ContainsKey("LeftUpCorner") == true)
          lvi.SubItems["LeftUpCorner"].Text = CoordinateFormat.Telegram15sp.ToString(objItem.LeftUpCorner).ToLower();
        if (lvi.SubItems.ContainsKey("Width") == true)
          lvi.SubItems["Width"].Text = objItem.Width.ToString();
        if (lvi.SubItems.ContainsKey("Height") == true)
          lvi.SubItems["Height"].Text = objItem.Height.ToString();
      }
      if (object.ReferenceEquals(null, lvi.ListView) == false)
        lvi.ListView.RedrawItems(lvi.Index, lvi.Index, false);
    }

    #endregion // Создать ListViewHandler по метеосетке, ListViewItem: MeteoGridCells

    #region Создать ListViewHandler по спецсловам, ListViewItem: SpecialWord

    /// <summary>
    /// Special words handler, grouped by the description of each word's Type; the Type column
    /// repeats that description.
    /// </summary>
    protected virtual void CreateSpecialWordsLVH(Dictionary<string, ListViewHandler> handlers)
    {
      ListViewHandler result = new ListViewHandler("SpecialWords", false)
      { SupportIconsInColumns = true };
      handlers.Add(result.Id, result);

      result.GetItemGroupMethod = (sw) => { return EnumHandler.GetEnumDescription(((SpecialWord)sw).Type); };
      result.UpdateListViewItemMethods.Add(new Tuple<Type, UpdateListViewItem>(typeof(SpecialWord),
        UpdateSpecialWordLVI));
      result.UpdateListViewItemMethods.Add(new Tuple<Type, UpdateListViewItem>(typeof(CompareResults<SpecialWord>),
        UpdateSpecialWordCRFLVI));
      result.SetItems(SpecialWord.SpecialWords, null);

      result.Columns = GetImageColumns();
      result.AddColumn("SearchText", "Текст", 150, false, false, true);
      result.AddColumn("Type", "Тип", 250, false, false, true);
      result.AddColumn("ReplaceVariants", "Варианты замены", 150, false, false, true);

      handlers.Add("SpecialWords2", GetCloneForMerge(result, typeof(CompareResults<SpecialWord>),
        UpdateSpecialWordCRSLVI));
    }
    protected void UpdateSpecialWordLVI(ListViewItem lvi, object item)
    {
      UpdateSpecialWordLVI(lvi, (SpecialWord)item);
    }
    protected void UpdateSpecialWordCRFLVI(ListViewItem lvi, object item)
    {
      CompareResults<SpecialWord> cr = (CompareResults<SpecialWord>)item;
      UpdateSpecialWordLVI(lvi, cr.FirstObject, true, cr);
    }
    protected void UpdateSpecialWordCRSLVI(ListViewItem lvi, object item)
    {
      CompareResults<SpecialWord> cr = (CompareResults<SpecialWord>)item;
      UpdateSpecialWordLVI(lvi, cr.SecondObject, false, cr);
    }
    protected virtual void UpdateSpecialWordLVI(ListViewItem lvi, SpecialWord objItem,
      bool? smfo = null, ICompareResults cr = null)
    {
      if (BaseUpdateListViewItem(lvi, objItem, smfo, cr) == false)
      {
        if (lvi.SubItems.ContainsKey("SearchText") == true)
          lvi.SubItems["SearchText"].Text = Utils.RPNLT(objItem.SearchText);
        if (lvi.SubItems.ContainsKey("Type") == true)
          lvi.SubItems["Type"].Text = Utils.RPNLT(EnumHandler.GetEnumDescription(objItem.Type));
        if (lvi.SubItems.ContainsKey("ReplaceVariants") == true)
          lvi.SubItems["ReplaceVariants"].Text = (string.IsNullOrEmpty(objItem.ReplaceVariants) == true) ?
            "" : Utils.RPNLT(objItem.ReplaceVariants);
      }
      // As in every updater, only a row that is already in a ListView is redrawn, and only that
      // one row.
      if (object.ReferenceEquals(null, lvi.ListView) == false)
        lvi.ListView.RedrawItems(lvi.Index, lvi.Index, false);
    }

    #endregion // Создать ListViewHandler по спецсловам, ListViewItem: SpecialWord

    #endregion // Создание ListViewHandler_-ов

  } // public class GuidesManager
} // namespace ControlsAndWindows

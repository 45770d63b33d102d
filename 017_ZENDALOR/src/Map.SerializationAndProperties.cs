/*
 * Saves and loads the map's element lists as a folder of XML files, writes a binary copy with a
 * backup, and exposes the lists and settings through change-notifying properties. On save,
 * elements are prepared, one writer per file runs, then elements are restored. Loading reads every
 * present file up front, then runs readers in three passes, re-links airways and routes to shared
 * point objects, and ends with ExecuteOnDeserializedMethod. That method rebuilds the upper-case
 * code indexes and attaches list handlers; OnPointsChanged then keeps SortedPoints in step with
 * later edits to the points list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using BaseCommonLibrary;

using System.Collections;

namespace ZENDALOR
{
    public partial class Map : BaseBeginEndUpdateClass
    {
        /// <summary>
        /// Finishes a load: copies the temporary pair lists into their lookup tables, runs
        /// ListHandler.RemoveEquals with an Equals comparer over each element list, drops ORG
        /// volumes, builds the sorted indexes and attaches list handlers. Everything sits in one
        /// try, so an exception in any step skips all later steps and is only logged.
        /// </summary>
        protected void ExecuteOnDeserializedMethod()
        {
            try
            {
                // Each temp list is optional; when present its First/Second pairs become key/value
                // entries and the list is emptied.
                if (!ReferenceEquals(null, tempPointsByGrid))
                {
                    foreach (var item in tempPointsByGrid)
                        _pointsByGrid.Add(item.First, item.Second);
                    tempPointsByGrid.Clear();
                }

                if (!ReferenceEquals(null, tempVolumesByGrid))
                {
                    foreach (var item in tempVolumesByGrid)
                        _volumesByGrid.Add(item.First, item.Second);
                    tempVolumesByGrid.Clear();
                }

                if (!ReferenceEquals(null, tempVolumesByPoint))
                {
                    foreach (var item in tempVolumesByPoint)
                        _volumesByPoint.Add(item.First, item.Second);
                    tempVolumesByPoint.Clear();
                }

                // Ports are passed as the list itself, the others through their List property.
                ListHandler.RemoveEquals(_points.List, (x, y) => x.Equals(y));
                ListHandler.RemoveEquals(_volumes.List, (x, y) => x.Equals(y));
                ListHandler.RemoveEquals(_airways.List, (x, y) => x.Equals(y));
                ListHandler.RemoveEquals(_ports, (x, y) => x.Equals(y));
                ListHandler.RemoveEquals(_routes.List, (x, y) => x.Equals(y));
                ListHandler.RemoveEquals(_sidstar.List, (x, y) => x.Equals(y));

                lock (_volumes)
                {
                    _volumes.RemoveAll(v => v.Type == VolumeType.ORG);
                }

                // Points are indexed before airways; both methods also attach their Changed
                // handlers, so later list edits reach the indexes.
                UpdateSortedPoints();
                UpdateSortedAirways();
                _volumes.RemoveAll(volume => volume.Type == VolumeType.ORG);

                SynchronizeAllMapElements();
                // Removing before adding leaves exactly one AfterChanged subscription per list,
                // even if this method has already run on the same map.
                UnSubscrbeOnListsChanges();
                SubscrbeOnListsChanges();
            }
            catch (Exception e)
            {
                Utils.Log.Add(e);
            }
        }

        /// <summary>
        /// Under the airways lock, drops airways whose type value is above 7, indexes the rest by
        /// code and turns on event raising for each airway, its points and its parts before hooking
        /// the list's Changed event.
        /// </summary>
        private void UpdateSortedAirways()
        {
            lock (_airways)
            {
                _airways.RemoveAll(a => (int)a.Type > 7);
                foreach (Airway airway in _airways)
                {
                    AddToSortedAirways(airway.Code, airway);
                    airway.AllowRaiseEvents = true;
                    airway.Points.AllowRaiseEvents = true;
                    airway.Parts.AllowRaiseEvents = true;
                }
                _airways.Changed += OnAirwaysChanged;
                _airways.AllowRaiseEvents = true;
            }
        }

        private void UpdateSortedPoints()
        {
            // Index-based loop with a try per point, so a point that throws (for example a null
            // Code failing in ToUpper) is logged and the remaining points are still indexed.
            for (int i = 0; i < _points.Count; i++)
            {
                MapPoint point = _points[i];
                try
                {
                    AddToSortedPoints(point.Code, point);
                    // Under IsGC each point gets a second key from CodeLat; duplicate keys are
                    // skipped, so the first point holding a key keeps it.
                    if (RunSettings.Settings.IsGC) AddToSortedPoints(point.CodeLat, point);

                    //для amdp - делаем ссылку в SortedListPoints
                    if (point.Code.Length == 3 && point.Type == FacilityType.OPRS && !RunSettings.Settings.ControlAreaLargerThenZone)
                        AddToSortedPoints(point.Code.Substring(1, 2), point);
                }
                catch (Exception e)
                {
                    Utils.Log.Add(e);
                }
            }
            // Added after the initial fill, so OnPointsChanged only sees edits made from here on.
            _points.Changed += OnPointsChanged;
        }

        /// <summary>
        /// Keys are upper-cased and the first airway for a key wins; a later airway with the same
        /// code in any letter case is silently ignored.
        /// </summary>
        private void AddToSortedAirways(string key, Airway airway)
        {
            key = key.ToUpper();
            if (_sortedAirways.ContainsKey(key)) return;
            _sortedAirways.Add(key, airway);
        }

        /// <summary>
        /// Same rule as for airways: "abc" and "ABC" share the key "ABC", and only the point added
        /// first is kept.
        /// </summary>
        private void AddToSortedPoints(string key, MapPoint point)
        {
            key = key.ToUpper();
            if (_sortedPoints.ContainsKey(key)) return;
            _sortedPoints.Add(key, point);
        }

        /// <summary>
        /// Writes each element list to its own XML file in pathToFolder, creating the folder if
        /// needed. If the folder cannot be created the error is logged and nothing is written. Each
        /// element is prepared before writing and restored afterwards, and AdditionalPoints is
        /// emptied at the end.
        /// </summary>
        public static void SerializeToXmlFiles(Map map, string pathToFolder, bool parallel = false)
        {
            if (!Directory.Exists(pathToFolder))
            {
                try { Directory.CreateDirectory(pathToFolder); }
                catch (Exception e)
                {
                    Utils.Log.Add(e);
                    return;
                }
            }

            // Every element type that is written is prepared first; the matching restore loops
            // after the writers must stay in place, or elements stay in their prepared form.
            foreach (var route in map.Routes)
                route.PrepareToXmlSerialization();

            foreach (var airway in map.Airways)
                airway.PrepareToXmlSerialization();

            foreach (var volume in map.Volumes)
                volume.PrepareToXmlSerialization();

            foreach (var volume in map.BorderSpacesVolumes)
                volume.PrepareToXmlSerialization();

            foreach (var volume in map.ACSpacesVolumes)
                volume.PrepareToXmlSerialization();

            foreach (var point in map.Points)
                point.PrepareToXmlSerialization();

            foreach (var point in map.AdditionalPoints)
                point.PrepareToXmlSerialization();

            foreach (var place in map.GisCaptionPlaces)
                place.PrepareToXmlSerialization();
            // The writers are only collected here and run below, so they can be started either in
            // parallel or one by one.
            List<Action> plainActions = new List<Action>();
            // Points go through MapXmlPointsSerializer, which takes the folder and picks its own
            // file name; the other writers build a string and save it under a fixed name.
            plainActions.Add(() => MapXmlPointsSerializer.Serialize(pathToFolder, map.Points.List));
            plainActions.Add(() => FileDataLoader.SaveTextToFile(Path.Combine(pathToFolder, "AdditionalPoints.xml"), 
                new MapPointsXmlReader().WriteToXmlString("all", map.AdditionalPoints)));
            plainActions.Add(() => FileDataLoader.SaveTextToFile(Path.Combine(pathToFolder, "Routes.xml"), new RoutesXmlReader().Write(map.Routes.List)));
            plainActions.Add(() => FileDataLoader.SaveTextToFile(Path.Combine(pathToFolder, "Airways.xml"), new AirwaysXmlReader().Write(map.Airways.List)));
            plainActions.Add(() => FileDataLoader.SaveTextToFile(Path.Combine(pathToFolder, "SidStar.xml"), new SidStarXmlReader().Write(map.SidStar.List)));
            // Border and AC volume files are written only under the IsOBREREN setting and only when
            // their lists exist.
            if (RunSettings.Settings.IsOBREREN && !ReferenceEquals(null, map._borderSpacesVolumes))
                plainActions.Add(() => FileDataLoader.SaveTextToFile(Path.Combine(pathToFolder, "BorderSpacesVolumes.xml"),
                    new VolumesXmlReader().WriteToXmlString("all", map.BorderSpacesVolumes)));
            if (RunSettings.Settings.IsOBREREN && !ReferenceEquals(null, map._acSpacesVolumes))
                plainActions.Add(() => FileDataLoader.SaveTextToFile(Path.Combine(pathToFolder, "ACSpacesVolumes.xml"),
                    new VolumesXmlReader().WriteToXmlString("all", map.ACSpacesVolumes)));
            plainActions.Add(() => FileDataLoader.SaveTextToFile(Path.Combine(pathToFolder, "Volumes.xml"),
                    new VolumesXmlReader().WriteToXmlString("all", map.Volumes)));
            // Ports (all airports) are written when the binary file keeps them ("j"): outside OBREREN.
            if (!RunSettings.Settings.IsOBREREN)
                plainActions.Add(() => FileDataLoader.SaveTextToFile(Path.Combine(pathToFolder, "Ports.xml"),
                    new PortsXmlReader().WriteToXmlString("all", map.Ports)));
            plainActions.Add(() => FileDataLoader.SaveTextToFile(Path.Combine(pathToFolder, "GisCaptionPlaces.xml"),
                    new GisCaptionPlaceXmlSerializer().Serialize(map.GisCaptionPlaces)));
            // The parallel path hands the whole list to ParallelManager; its error handling is its
            // own.
            if(parallel)
            {
                ParallelManager.Execute("MapXmlSerialization", plainActions);
            }
            else
            {
                // Sequential path: each writer has its own try, so one failed file is logged and
                // the remaining files are still written.
                for (int i = 0; i < plainActions.Count; i++)
                {

                    try
                    {
                        plainActions[i]();
                    }
                    catch (Exception ex)
                    {
                        Utils.Log.Add(ex);
                    }
                }
            }
            // Restoration runs whether or not the writers succeeded, since the sequential loop
            // never throws out.
            foreach (var point in map.Points)
                point.RestoreAfterXmlSerialization();
            foreach (var point in map.AdditionalPoints)
                point.RestoreAfterXmlSerialization();
            foreach (var route in map.Routes)
                route.RestoreAfterXmlSerialization();
            foreach (var airway in map.Airways)
                airway.RestoreAfterXmlSerialization();
            foreach (var volume in map.Volumes)
                volume.RestoreAfterXmlSerialization();
            foreach (var volume in map.BorderSpacesVolumes)
                volume.RestoreAfterXmlSerialization();
            foreach (var volume in map.ACSpacesVolumes)
                volume.RestoreAfterXmlSerialization();

            foreach (var place in map.GisCaptionPlaces)
                place.RestoreAfterXmlSerialization();

            // AdditionalPoints only carries data for the save and load steps, so it is emptied
            // once the file is written.
            map.AdditionalPoints.Clear();
        }

        /// <summary>
        /// Builds a new Map from the XML files in pathToFolder, or returns null if the folder does
        /// not exist. Files are read into memory first, then parsed in three passes, and the map is
        /// finished with ExecuteOnDeserializedMethod.
        /// </summary>
        public static Map DeserializeFromXmlFiles(string pathToFolder, bool parallel = false)
        {
            if (!Directory.Exists(pathToFolder)) return null;

            var map = new Map();
            List<Action> actions = new List<Action>();

            Dictionary<string, string> fileContents = new Dictionary<string, string>();
            object locker;
            // All files are read while holding FileDataLoader.LockObject, so the parse passes
            // below work only on the in-memory strings.
            lock (locker = FileDataLoader.LockObject)
            {
                List<string> fileNames = new List<string>() { "Points", "AdditionalPoints", "Routes", "Airways", "SidStar", "Volumes" };
                fileNames.AddRange(new string[] { "BorderSpacesVolumes", "ACSpacesVolumes", "GisCaptionPlaces", "Ports" });

                string pp;
                // Only files that exist get a dictionary entry, keyed by name without ".xml"; a
                // reader whose file is missing throws KeyNotFoundException, which the sequential
                // path logs and moves past.
                foreach (var item in fileNames)
                    if (File.Exists(pp = Path.Combine(pathToFolder, item + ".xml")))
                        fileContents.Add(item, FileDataLoader.LoadXmlOrText(pp));
            }

            // First pass: points, additional points, routes, airways and SID/STAR, run in parallel
            // when requested.
            actions.Add(() => MapXmlPointsSerializer.Deserialize(fileContents["Points"], map.Points));
            actions.Add(() => new MapPointsXmlReader().ReadFromXmlString("all", fileContents["AdditionalPoints"], map.AdditionalPoints));
            actions.Add(() => new RoutesXmlReader().Read(map, fileContents["Routes"], map.Routes));
            actions.Add(() => new AirwaysXmlReader().Read(map, fileContents["Airways"], map.Airways));
            actions.Add(() => new SidStarXmlReader().Read(map, fileContents["SidStar"], map.SidStar));

            ExecuteActions(parallel, actions, "MapXmlDeserialization");

            actions.Clear();
            // Second pass: the volume lists, GIS caption places, ports outside OBREREN, the
            // PilotMap.trf text file read from disk, and the additional points once more.
            actions.Add(() => new VolumesXmlReader().ReadFromXmlString("all", fileContents["Volumes"], map.Volumes));
            actions.Add(() => new VolumesXmlReader().ReadFromXmlString("all", fileContents["BorderSpacesVolumes"], map.BorderSpacesVolumes));
            actions.Add(() => new VolumesXmlReader().ReadFromXmlString("all", fileContents["ACSpacesVolumes"], map.ACSpacesVolumes));
            actions.Add(() => new GisCaptionPlaceXmlSerializer().Deserialize(fileContents["GisCaptionPlaces"], map.GisCaptionPlaces));
            if (!RunSettings.Settings.IsOBREREN)
                actions.Add(() => new PortsXmlReader().ReadFromXmlString("all", fileContents["Ports"], map.Ports));

            actions.Add(() => new MapTxtSerializer().ReadMapTrf(Path.Combine(pathToFolder, "PilotMap.trf"), map));
            actions.Add(() => new MapPointsXmlReader().ReadFromXmlString("all", fileContents["AdditionalPoints"], map.AdditionalPoints));

            // This pass always runs sequentially because the PilotMap.trf read and the
            // additional-points read depend on the order in which they run.
            ExecuteActions(false, actions, "MapXmlDeserialization");
            actions.Clear();
            
            // Third pass: SyncAirwaysRoutesWithPoints swaps endpoints that duplicate an existing
            // point for the point in map.Points, then the additional points, airways, SID/STAR and
            // routes are read again.
            actions.Add(() => { SyncAirwaysRoutesWithPoints(map); });
            actions.Add(() => { new MapPointsXmlReader().ReadFromXmlString("all", fileContents["AdditionalPoints"], map.AdditionalPoints); });
            actions.Add(() => new AirwaysXmlReader().Read(map, fileContents["Airways"], map.Airways));
            actions.Add(() => new SidStarXmlReader().Read(map, fileContents["SidStar"], map.SidStar));
            actions.Add(() => new AirwaysXmlReader().Read(map, fileContents["Airways"], map.Airways));
            actions.Add(() => new SidStarXmlReader().Read(map, fileContents["SidStar"], map.SidStar));
            actions.Add(() => new RoutesXmlReader().Read(map, fileContents["Routes"], map.Routes));

            ExecuteActions(parallel, actions, "MapXmlDeserialization");
            // Runs after all passes, so the indexes and duplicate removal see the fully loaded
            // lists.
            map.ExecuteOnDeserializedMethod();
            map.AdditionalPoints.Clear();
            return map;
        }

        /// <summary>
        /// Runs the actions through ParallelManager when parallel is true; otherwise runs them in
        /// list order, logging each exception and continuing with the next action.
        /// </summary>
        private static void ExecuteActions(bool parallel, List<Action> actions, string threadName)
        {

            if (parallel)
            {
                ParallelManager.Execute(threadName, actions);
            }
            else
            {
                for (int i = 0; i < actions.Count; i++)
                {

                    try
                    {
                        actions[i]();
                    }
                    catch (Exception ex)
                    {
                        Utils.Log.Add(ex);
                    }
                }
            }
            
        }

        /// <summary>
        /// Returns the live list, which the XML save and load clear when they finish.
        /// </summary>
        public List<MapPoint> AdditionalPoints
        {
            get { return _additionalPoints; }
        }

        /// <summary>
        /// Makes airways and routes refer to the point objects in map.Points: each MapPoint
        /// endpoint is looked up with FindReplace and swapped when a different object is found.
        /// Endpoints that remain are added to map.Points when not already there.
        /// Utils.SetCheck("Map") is called after the airway loop and after the route loop when any
        /// of them changed.
        /// </summary>
        public static void SyncAirwaysRoutesWithPoints(Map map)
        {
            int count = 0;
            foreach (var airway in map.Airways)
            {
                bool changed = false;
                foreach (var part in airway.Parts)
                {
                    // Begin and End are swapped between BeginUpdate and EndUpdate(false), so the
                    // part's update state covers both changes together.
                    part.BeginUpdate();
                    var mp = part.Begin as MapPoint;
                    if (!ReferenceEquals(null, mp))
                    {
                        var replace = FindReplace(map, mp);
                        // A null result means no match; a result that is the same object means the
                        // point is already shared, so neither case counts as a change.
                        if (!ReferenceEquals(null, replace) && !ReferenceEquals(mp, replace))
                        {
                            part.Begin = replace;
                            changed = true;
                        }
                    }
                    mp = part.End as MapPoint;
                    if (!ReferenceEquals(null, mp))
                    {
                        var replace = FindReplace(map, mp);
                        if (!ReferenceEquals(null, replace) && !ReferenceEquals(mp, replace))
                        {
                            part.End = replace;
                            changed = true;
                        }
                    }
                    part.EndUpdate(false);
                    // Only part ends that are MapPoints are added to the points.
                    if (part.Begin is MapPoint && !map.Points.ContainsByRE(part.Begin))
                        map.Points.Add(part.Begin as MapPoint);
                    if (part.End is MapPoint && !map.Points.ContainsByRE(part.End))
                        map.Points.Add(part.End as MapPoint);
                }
                // Only airways with a swapped endpoint rebuild their point list from the parts.
                if (changed)
                {
                    count++;
                    airway.SyncPointsByParts(false);
                }
            }
            if (count > 0) Utils.SetCheck("Map");
            count = 0;
            foreach (var route in map.Routes)
            {
                bool changed = false;
                // A matched route point is replaced in place: removed and inserted again at the
                // index IndexOf returns, so the route keeps its order and length.
                for (int i = 0; i < route.Points.Count; i++)
                {
                    var ap = route.Points[i];
                    var mp = ap as MapPoint;
                    if (ReferenceEquals(null, mp)) continue;

                    var replace = FindReplace(map, mp);
                    if (!ReferenceEquals(null, replace) && !ReferenceEquals(mp, replace))
                    {
                        int j = route.Points.IndexOf(ap);
                        route.Points.Remove(ap);
                        route.Points.Insert(j, replace);
                        changed = true;
                    }
                    else
                    {
                        // Route points that were not swapped are added to map.Points when missing.
                        if (!map.Points.ContainsByRE(mp))
                            map.Points.Add(mp);
                    }
                }
                if (changed)
                {
                    count++;
                }
            }
            if (count > 0) Utils.SetCheck("Map");
        }

        /// <summary>
        /// Searches map.Points in three steps and returns the first match: same name and
        /// coordinates; for airports, same code and coordinates; then coordinates alone. Returns
        /// null when nothing has the same coordinates. The point itself can be the result when it
        /// is already in the list.
        /// </summary>
        private static MapPoint FindReplace(Map map, MapPoint point)
        {
            MapPoint p = map.Points.Find(i => i.Name == point.Name && i.Longitude == point.Longitude && i.Latitude == point.Latitude);
            if (ReferenceEquals(null, p) && point.Type == FacilityType.Airport)
                p = map.Points.Find(i => i.Code == point.Code && i.Longitude == point.Longitude && i.Latitude == point.Latitude);
            if (ReferenceEquals(null, p))
                p = map.Points.Find(i => i.Longitude == point.Longitude && i.Latitude == point.Latitude);
            return p;
        }

        /// <summary>
        /// Returns the stored element list as is; no copy is made.
        /// </summary>
        [Browsable(true)]
        [Description("Возвращает список элементов ВП")]
        [ReadOnly(true)]
        [SDisplayName("AllElements")]
        [Order(0)]
        public EventedList<AirspaceElement> AllElements
        {
            get
            {
                return _allElements;
            }
        }


        [Order(0)]
        [Browsable(true)]
        [ReadOnly(false)]
        [SDisplayName("Airways")]
        [Description("Возвращает / Устанавливает трассы")]
        public EventedList<Airway> Airways
        {
            get
            {
                return _airways;
            }
            set
            {
                // Assigning the same list object is a no-op and raises no event.
                if (ReferenceEquals(_airways, value))
                    return;
                // The setter only swaps the reference and raises the event; it does not move the
                // Changed or AfterChanged handlers or rebuild SortedPoints.
                _airways = value;
                RaisePropertyChangedEvent("Airways");
            }
        }


        [SDisplayName("Points")]
        [Browsable(true)]
        [ReadOnly(false)]
        [Order(3)]
        [Description("Возвращает / Устанавливает точки ВП")]
        public EventedList<MapPoint> Points
        {
            get
            {
                return _points;
            }
            set
            {
                if (ReferenceEquals(_points, value))
                    return;
                _points = value;
                RaisePropertyChangedEvent("Points");
            }
        }

        /// <summary>
        /// Returns a new list of the volumes of the given type, filtered under the volumes lock;
        /// the result is empty when none match, and later edits to it don't touch the map.
        /// </summary>
        public List<AirspaceVolume> this[VolumeType type]
        {
            get
            {
                lock (_volumes)
                {
                    return _volumes.FindAll(v => v.Type == type);
                }
            }
        }

        public EventedList<AirspaceVolume> Volumes
        {
            get
            {
                return _volumes;
            }

            set
            {
                if (ReferenceEquals(_volumes, value))
                    return;

                _volumes = value;
                RaisePropertyChangedEvent("Volumes");

            }
        }

        public EventedList<Airway> SidStar
        {
            get
            {
                return _sidstar;
            }

            set
            {
                if (ReferenceEquals(_sidstar, value))
                    return;

                _sidstar = value;
                RaisePropertyChangedEvent("SidStar");
            }
        }

        public EventedList<FlightRoute> Routes
        {
            get
            {
                return _routes;
            }

            set
            {
                if (ReferenceEquals(_routes, value))
                    return;

                _routes = value;
                RaisePropertyChangedEvent("Routes");
            }
        }

        [Description("Возвращает / Устанавливает текущий рабочий элемент ВП")]
        [SDisplayName("SelectedVolume")]
        [Order(5)]
        [Browsable(true)]
        [ReadOnly(false)]
        public AirspaceVolume ControlArea
        {
            get
            {
                return _controlArea;
            }
            set
            {
                // The event is raised only when a different object is assigned, including a change
                // to or from null.
                if (!object.ReferenceEquals(value, _controlArea))
                {
                    _controlArea = value;

                    RaisePropertyChangedEvent("ControlArea");
                }
            }
        }


        [Description("Возвращает / Устанавливает границу")]
        [SDisplayName("SelectedVolume")]
        [Order(5)]
        [Browsable(true)]
        [ReadOnly(false)]
        public AirspaceVolume ViewArea
        {
            get
            {
                return _viewArea;
            }
            set
            {
                if (!object.ReferenceEquals(value, _viewArea))
                {
                    _viewArea = value;

                    RaisePropertyChangedEvent("ViewArea");
                }
            }
        }

        /// <summary>
        /// Read-only access to the stored bounds; nothing in this part of the class assigns it.
        /// </summary>
        public Bounds MapBounds
        {
            get { return _mapBounds; }
        }

        #region подписи gis
        public List<GisCaptionPlace> GisCaptionPlaces
        {
            get
            {
                return _gisCaptionPlaces;
            }
        }
        #endregion

        /// <summary>
        /// The live index keyed by upper-cased code; callers should look up with an upper-cased
        /// key, since all inserts upper-case the code.
        /// </summary>
        public SortedList<string, MapPoint> SortedPoints
        {
            get { return _sortedPoints; }
        }

        /// <summary>
        /// Can be null; the XML save only writes this list under OBREREN when it is present.
        /// </summary>
        public EventedList<AirspaceVolume> ACSpacesVolumes
        {
            get { return _acSpacesVolumes; }
        }

        public EventedList<AirspaceVolume> BorderSpacesVolumes
        {
            get { return _borderSpacesVolumes; }
        }

        [Browsable(false)]
        public EventedList<MapPoint> TempPoints
        {
            get
            {
                return _tempPoints;
            }

            set
            {
                if (ReferenceEquals(_tempPoints, value))
                    return;

                _tempPoints = value;
                RaisePropertyChangedEvent("TempPoints");
            }
        }

        /// <summary>
        /// хранит информацию об изменении карты
        /// </summary>
        public bool MapChanged
        {
            // Plain flag: setting it raises no property-changed event, unlike the list properties.
            get { return _mapChanged; }
            set { _mapChanged = value; ; }
        }

        public List<List<Coordinate>> StateBorder
        {
            get { return _stateBorder; }
        }

        /// <summary>
        /// Keeps one backup next to the target: an existing "Backup of &lt;name&gt;" is deleted,
        /// the current file is moved to that name, then the map is written in binary. Example:
        /// saving "maps/a.map" moves the old file to "maps/Backup of a.map". If the binary write
        /// fails, the previous map exists only as the backup.
        /// </summary>
        public void SaveMap(string fileName)
        {
            var pathToMapPath = Path.GetDirectoryName(fileName);
            var pathToBackupMapPath = Path.Combine(pathToMapPath, "Backup of " + Path.GetFileName(fileName));
            if (File.Exists(fileName))
            {
                if (File.Exists(pathToBackupMapPath)) File.Delete(pathToBackupMapPath);
                File.Move(fileName, pathToBackupMapPath);
            }
            StaticSerializer.SerializeToBinary(fileName, this);
        }

        /// <summary>
        /// Sets the global Coordinate.ZeroPoint to the centre of the map's extent. Under OBREREN
        /// the extent comes from the control area (its own border, or its children when it has
        /// none), or from every LCP volume when there is no control area. Example: MinX 30, MaxX
        /// 40, MinY 50, MaxY 60 gives FromGeographical(55, 35), Y midpoint first.
        /// </summary>
        public void AdjustZero()
        {
            var dim = GetGeographicDimensions(false);
            if (RunSettings.Settings.IsOBREREN)
            {
                List<AirspaceVolume> volumes = new List<AirspaceVolume>();
                // The first else belongs to the HasBorder check; the second else covers a null
                // control area.
                if (!ReferenceEquals(null, _controlArea))
                    if (_controlArea.HasBorder())
                        volumes.Add(_controlArea);
                    else volumes.AddRange(_controlArea.Children);
                else
                {
                    lock (_volumes)
                    {
                        volumes = _volumes.FindAll(v => v.Type == VolumeType.LCP);
                    }
                }
                dim = GetGeoDimensions(volumes);
            }
            var newZero = Coordinate.FromGeographical((dim.MaxY + dim.MinY) / 2, (dim.MaxX + dim.MinX) / 2);
            Coordinate.ZeroPoint = newZero;
        }

        /// <summary>
        /// Leaves one core free: 8 processors give a degree of 7, and a single processor still
        /// gives 1. Only points, volumes, airways and routes are validated here.
        /// </summary>
        public void ValidateAllElements()
        {
            int parallelDegree = Math.Max(1, Environment.ProcessorCount - 1);
            ParallelManager.For(parallelDegree, p => p.Validate(), _points, "Map.ValidateAllElements.Points");
            ParallelManager.For(parallelDegree, v => v.Validate(), _volumes, "Map.ValidateAllElements.Volumes");
            ParallelManager.For(parallelDegree, a => a.Validate(), _airways, "Map.ValidateAllElements.Airways");
            ParallelManager.For(parallelDegree, r => r.Validate(), _routes, "Map.ValidateAllElements.Routes");
        }

        /// <summary>
        /// Detaches OnElementsAfterChanged from each list that exists; null lists are skipped, so
        /// it is harmless before the lists are created.
        /// </summary>
        private void UnSubscrbeOnListsChanges()
        {
            if (!ReferenceEquals(null, _points))
                _points.AfterChanged -= OnElementsAfterChanged;
            if (!ReferenceEquals(null, _volumes))
                _volumes.AfterChanged -= OnElementsAfterChanged;
            if (!ReferenceEquals(null, _airways))
                _airways.AfterChanged -= OnElementsAfterChanged;
            if (!ReferenceEquals(null, _routes))
                _routes.AfterChanged -= OnElementsAfterChanged;
        }

        private void SubscrbeOnListsChanges()
        {
            if (!ReferenceEquals(null, _points))
                _points.AfterChanged += OnElementsAfterChanged;
            if (!ReferenceEquals(null, _volumes))
                _volumes.AfterChanged += OnElementsAfterChanged;
            if (!ReferenceEquals(null, _airways))
                _airways.AfterChanged += OnElementsAfterChanged;
            if (!ReferenceEquals(null, _routes))
                _routes.AfterChanged += OnElementsAfterChanged;
        }

        /// <summary>
        /// Keeps SortedPoints in line with edits to the points list. Target holds a single MapPoint
        /// for single-item operations and a List&lt;MapPoint&gt; for range operations. Only the
        /// Code key is handled here; the CodeLat and two-character keys added by UpdateSortedPoints
        /// are not added or removed by this handler.
        /// </summary>
        private void OnPointsChanged(object sender, ListEventArgs e)
        {
            MapPoint mapPoint = e.Target as MapPoint;
            List<MapPoint> listPoints = e.Target as List<MapPoint>;

            // Edits are serialized on the index object; in the SyncRequired case the points lock
            // is taken inside it, and any code taking both locks should follow the same order.
            lock (_sortedPoints)
            {
                switch (e.Operation)
                {
                    case ListOperation.Add:
                        AddToSortedPoints(mapPoint.Code, mapPoint);
                        break;
                    case ListOperation.AddRange:
                        foreach (var point in listPoints)
                            AddToSortedPoints(point.Code, point);
                        break;
                    case ListOperation.Insert:
                        // Insert only adds under the new code; an entry for a point's previous
                        // code is not removed here.
                        AddToSortedPoints(mapPoint.Code.ToUpper(), mapPoint);
                        break;
                    case ListOperation.Remove:
                        // Removal upper-cases the code itself to match the keys that
                        // AddToSortedPoints stores.
                        _sortedPoints.Remove(mapPoint.Code.ToUpper());
                        break;
                    case ListOperation.RemoveRange:
                        foreach (var point in listPoints)
                            _sortedPoints.Remove(point.Code.ToUpper());
                        break;
                    case ListOperation.Clearance:
                        _sortedPoints.Clear();
                        break;
                    // SyncRequired rebuilds the whole index from a snapshot of the points taken under
                    // the list lock.
                    case ListOperation.SyncRequired:
                        _sortedPoints.Clear();
                        lock (_points)
                        {
                            // Copying the points under their lock lets the rebuild loop run
                            // without holding that lock.
                            listPoints = new List<MapPoint>(_points);
                        }
                        foreach (var point in listPoints)
                            AddToSortedPoints(point.Code, point);
                        break;
                }
            }
        }
    }
}

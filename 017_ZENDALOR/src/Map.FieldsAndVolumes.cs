/*
 * Holds the map's element lists, lookup indices and grid caches, and derives map extents and
 * generated airspace volumes from them. Static helpers turn airways, point chains and state border
 * rings into chains of circle and corridor volumes, and the instance methods collect these for the
 * whole map. Current and MergedMap are shared static maps, and ApplyMergedMap copies the merged
 * contents into the current map in place, so existing references to it stay valid. Saving and
 * loading go through matching single-letter keys in GetObjectData and the serialization
 * constructor. Some keys are written only when IsOBREREN is off and others only when it is on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Threading.Tasks;
using System.Runtime.Serialization;
using BaseCommonLibrary;
using Coordinates; 

namespace ZENDALOR
{
    public partial class Map : BaseBeginEndUpdateClass
    {
        #region Performance optimization fields

        /// <summary>
        /// Grid cells saved under key "k" together with the three grid indices below; they are
        /// stored and restored here but not built in this code.
        /// </summary>
        private List<MapGridCell> _cells = new List<MapGridCell>();

        /// <summary>
        /// Index from grid cell to the points in it, ordered by MapGridCell; GetObjectData saves it
        /// as a list of pairs under key "l".
        /// </summary>
        private SortedList<MapGridCell, List<MapPoint>> _pointsByGrid =
            new SortedList<MapGridCell, List<MapPoint>>();

        private SortedList<MapGridCell, List<AirspaceVolume>> _volumesByGrid =
            new SortedList<MapGridCell, List<AirspaceVolume>>();

        /// <summary>
        /// Index from point to the volumes linked to it, ordered by MapPoint; saved under key "n".
        /// </summary>
        private SortedList<MapPoint, List<AirspaceVolume>> _volumesByPoint =
            new SortedList<MapPoint, List<AirspaceVolume>>();

        /// <summary>
        /// The three temp lists receive the pair lists read back from keys "l", "m" and "n" when a
        /// map is deserialized; they keep the list-of-pairs shape that GetObjectData writes.
        /// </summary>
        private List<Pair<MapGridCell, List<MapPoint>>> tempPointsByGrid =
            new List<Pair<MapGridCell, List<MapPoint>>>();

        private List<Pair<MapGridCell, List<AirspaceVolume>>> tempVolumesByGrid =
            new List<Pair<MapGridCell, List<AirspaceVolume>>>();

        private List<Pair<MapPoint, List<AirspaceVolume>>> tempVolumesByPoint =
            new List<Pair<MapPoint, List<AirspaceVolume>>>();

        private List<MapPoint> _additionalPoints = new List<MapPoint>();

        #endregion

        protected EventedList<AirspaceElement> _allElements = new EventedList<AirspaceElement>();

        
        protected EventedList<Airway> _airways = new EventedList<Airway>();

        /// <summary>
        /// Sorted list воздушных трасс.
        /// Назначение: быстрый поиск трасс по их буквенному идентификатору.
        /// </summary>
        protected SortedList<string, Airway> _sortedAirways = new SortedList<string, Airway>();

        protected EventedList<MapPoint> _points = new SortedEventedList<MapPoint>();

        /// <summary>
        /// Получает sorted list точек.
        /// Назначение: быстрый поиск точек по их буквенному идентификатору (например, при формировании миров).
        /// </summary>
        protected SortedList<string, MapPoint> _sortedPoints = new SortedList<string, MapPoint>();

        protected EventedList<AirspaceVolume> _volumes = new EventedList<AirspaceVolume>();

        protected EventedList<Airway> _sidstar = new EventedList<Airway>();

        protected EventedList<FlightRoute> _routes = new EventedList<FlightRoute>(); 


        /// <summary>
        /// Not saved by either serializer; UpdateBounds refreshes its four fields from
        /// GetDimensions.
        /// </summary>
        [NonSerialized]
        [XmlIgnore]
        protected Bounds _mapBounds = new Bounds();

        protected List<GisCaptionPlace> _gisCaptionPlaces = new List<GisCaptionPlace>();


        #region Вспомогательные элементы


        protected List<AirspaceElement> _ports = new List<AirspaceElement>();

        /// <summary>
        /// Temporary points are used for caching points visible in the view.
        /// </summary>
        protected EventedList<MapPoint> _tempPoints = new SortedEventedList<MapPoint>();

        /// <summary>
        /// Контейнер для объемов АС пространства.
        /// Сериализуется только для ММП.
        /// </summary>
        protected EventedList<AirspaceVolume> _acSpacesVolumes = new EventedList<AirspaceVolume>();

        /// <summary>
        /// Контейнер для объемов border space-а
        /// </summary>
        protected EventedList<AirspaceVolume> _borderSpacesVolumes = new EventedList<AirspaceVolume>();

        /// <summary>
        /// Набор колец, описывающих границу государства.
        /// </summary>
        protected List<List<Coordinate>> _stateBorder = new List<List<Coordinate>>();
        #endregion

        /// <summary>
        /// Detaches and then re-attaches the list-change handlers, the same pair of calls the
        /// Current setter makes when it rebuilds the sorted indices.
        /// </summary>
        public Map()
        {
            UnSubscrbeOnListsChanges();
            SubscrbeOnListsChanges();
        }

        public Map(Map other)
            : this()
        {
        }


        #region Методы для обрезки / определения размеров карты

        /// <summary>
        /// Обрезка карты по региону, определенному volume, с пересетом границ и выводом результата в файл.
        /// </summary>
        /// <remarks>Линии маршрутов НЕ обрезаются.</remarks>
        public void Crop2(AirspaceVolume vol)
        {
            // Each pass trims one list inside BeginUpdate/EndUpdate so the removals are reported
            // as one change. Points are trimmed first because the airway step below tests every
            // airway point against the already cropped _points.
            VolumeType t = vol.Type;

            // Points
            _points.BeginUpdate();
            // Keeps only points that the crop volume reports as inside or near its border; volumes
            // are filtered the same way next.
            int cr = _points.RemoveAll(p => !(vol.HasInsideOrNearBorder(p)));
            _points.EndUpdate(false);

            // Volumes
            _volumes.BeginUpdate();
            cr = _volumes.RemoveAll(p => !(vol.HasInsideOrNearBorder(p)));
            _volumes.EndUpdate(false);

            // Airways
            EventedList<Airway> _air = new EventedList<Airway>(_airways);
            // Airways are trimmed on a separate list and written back at the end. Each airway
            // drops every point no longer found in _points, so an airway that leaves the region
            // ends up with no points at all.
            Action<Airway> airPointAction = (a) => // Обрезать линии
            {
                int crDel = a.Points.List.RemoveAll((p) => !_points.ContainsByRE(p));
            };
            // Runs the trimming over the airways through ParallelManager; each call touches only
            // its own airway's point list.
            ParallelManager.For(1, airPointAction, _air, "Map.Crop.Airway.Points.RemoveAll");

            // Удаление
            cr = _air.RemoveAll((a) => a.Points.Count == 0);

            // Replaces the contents of the existing _airways list rather than the field itself, so
            // anything holding that list sees the cropped set.
            _airways.BeginUpdate();
            _airways.Clear();
            _airways.AddRange(_air);
            _airways.EndUpdate(false);

            // After cropping, the crop volume becomes the control area and the reduced map is
            // written to map-cut.dat in the local data folder.
            ControlArea = vol;

            SaveMap(Utils.ExtendPathToLocalData("map-cut.dat"));
        }

        /// <summary>
        /// Получает диапазон.
        /// - Если на карте есть объёмы типа LCP, то границы по ним, расширенные на 50
        /// - Иначе если <see cref="_viewArea"/> != <b>null</b>, то границы объёма, расширенные на 50
        /// - Иначе границы всех объёмов карты, расширенные на 50
        /// </summary>
        /// <remarks>
        /// Always returns non-<b>null</b> value.
        /// </remarks>
        public Bounds GetDimensions()
        {
            // Volumes of type LCP take priority over the view area. The list is filtered under the
            // _volumes lock, and the bounds are computed after the lock is released.
            List<AirspaceVolume> areas;

            lock (_volumes)
                areas = _volumes.FindAll(v => v.Type == VolumeType.LCP);

            if (areas.Count != 0)
                return GetDimensions(areas);
            if (_viewArea != null)
            {
                // The view area's bounds get the same 50-unit margin on every side as the volume
                // case, e.g. X 0..100 becomes -50..150.
                Bounds b = _viewArea.GetBounds();
                b.MinX -= 50;
                b.MaxY += 50;
                b.MaxX += 50;
                b.MinY -= 50;
                return b;
            }

            // With no LCP volumes and no view area, all volumes are used; an empty map yields a
            // new default Bounds, so the result is never null.
            lock (_volumes)
            {
                if (_volumes.Count != 0)
                    return GetDimensions(_volumes);
                else
                {
                    return new Bounds();
                }
            }
        }

        /// <summary>
        /// Merges the bounds of every given volume into one box via Bounds.GetCommonBounds, then
        /// widens it by 50 on each side. For example, boxes X 0..10 and X 20..40 give X -50..90.
        /// </summary>
        private Bounds GetDimensions(IList<AirspaceVolume> volumes)
        {
            List<Bounds> areaBounds = new List<Bounds>();

            foreach (AirspaceVolume vol in volumes)
                areaBounds.Add(vol.GetBounds());

            Bounds bounds = Bounds.GetCommonBounds(areaBounds);

            bounds.MinX -= 50;
            bounds.MaxY += 50;
            bounds.MaxX += 50;
            bounds.MinY -= 50;

            return bounds;
        }

        /// <summary>
        /// Получает всеобщие границы для указанного списка объемов
        /// </summary>
        public static Bounds GetGeoDimensions(IList<AirspaceVolume> volumes)
        {
            // Uses geographic rather than map bounds. Volumes whose geographic bounds are null are
            // dropped before merging, so they do not reach GetCommonBounds.
            List<Bounds> volumesBounds = new List<Bounds>();

            foreach (AirspaceVolume volume in volumes)
                volumesBounds.Add(volume.GetGeographicBounds());

            volumesBounds.RemoveAll(bo => ReferenceEquals(null, bo));

            return Bounds.GetCommonBounds(volumesBounds);
        }

        /// <summary>
        /// Получает диапазон как сумму всех географич. диапазонов.
        /// - Если <see cref="_viewArea"/> != <b>null</b> то будет <see cref="AirspaceVolume.Bounds">границы</see> объёма
        /// - Иначе это сумма всех географич. диапазонов.
        /// </summary>
        /// <remarks>
        /// Always returns non-<b>null</b> value.
        /// </remarks>
        public Bounds GetGeographicDimensions(bool ignoreViewArea = false)
        {
            // Passing ignoreViewArea as true skips the view area and always returns the combined
            // bounds of all volumes. A view area without geographic bounds yields an empty Bounds
            // instead of null.
            if (_viewArea != null && !ignoreViewArea)
            {
                Bounds viewBounds = _viewArea.GetGeographicBounds();
                if (ReferenceEquals(null, viewBounds)) return new Bounds();
                return viewBounds;
            }
            else
            {
                lock (_volumes)
                    if (_volumes.Count != 0)
                    {
                        return GetGeoDimensions(this._volumes);
                    }

                return new Bounds();
            }
        }

        /// <summary>
        /// Copies the four limits into the existing _mapBounds object instead of assigning a new
        /// one, so holders of that object see the update.
        /// </summary>
        public void UpdateBounds()
        {
            Bounds b = GetDimensions();

            _mapBounds.MinX = b.MinX;
            _mapBounds.MaxY = b.MaxY;
            _mapBounds.MaxX = b.MaxX;
            _mapBounds.MinY = b.MinY;
        }

        #endregion

        #region Methods for StateBorder volumes / ACSpaces volumes calculation

        /// <summary>
        /// Builds one set of volumes per state border ring. A ring that throws is logged and
        /// skipped, so the remaining rings still contribute.
        /// </summary>
        public List<AirspaceVolume> CalculateStateBorderSpaceVolumes()
        {
            List<AirspaceVolume> res = new List<AirspaceVolume>();

            for (int i = 0; i < _stateBorder.Count; i++)
                try
                {
                    res.AddRange(GetVolumesForStateBorder(_stateBorder[i]));
                }
                catch (Exception ex)
                {
                    Utils.Log.Add(ex);
                }

            return res;
        }

        /// <summary>
        /// Gathers SpaceC volumes from airways of type LAL1 or LAL2 and from airport spaces. Any
        /// exception is logged and whatever was collected up to that point is returned.
        /// </summary>
        public List<AirspaceVolume> CalculateACSpacesVolumes()
        {
            List<AirspaceVolume> result = new List<AirspaceVolume>();

            try
            {
                List<Airway> airways;
                List<AirspaceVolume> volumes;
                // Both source lists are copied under their own locks so the parallel work below
                // does not read the shared lists while they change.
                lock (_airways) airways = new List<Airway>(_airways);
                lock (_volumes)
                {
                    volumes = new List<AirspaceVolume>(_volumes);
                }

                // Airways are processed in parallel. Adding to result is locked because the list
                // is shared by all workers, so airway volumes arrive in no fixed order.
                Parallel.ForEach(airways, (airway) =>
                    {
                        if (airway.Type == AirwayType.LAL1 || airway.Type == AirwayType.LAL2)
                        {
                            List<AirspaceVolume> airwayVolumes = GetVolumesForAirways(airway);
                            lock (result)
                                result.AddRange(airwayVolumes);
                        }
                    });

                for (int i = 0; i < volumes.Count; i++)
                {
                    // An airport space with its own border is copied as one SpaceC volume;
                    // otherwise each of its children is copied instead. The copies are new
                    // objects, so the map's own volumes keep their types.
                    if (volumes[i].Type == VolumeType.AirportSpace)
                    {
                        if (volumes[i].HasBorder())
                        {
                            result.Add(new AirspaceVolume(volumes[i])
                                {
                                    Type = VolumeType.SpaceC
                                });
                        }
                        else
                        {
                            // В аэропорту border-space может быть несколько
                            foreach (AirspaceVolume v in volumes[i].Children)
                            {
                                result.Add(new AirspaceVolume(v)
                                {
                                    Type = VolumeType.SpaceC
                                });
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Utils.Log.Add(ex);
            }

            return result;
        }

        #endregion

        #region Static methods for volumes calculation

        /// <summary>
        /// Возвращает список соотв. пространств для воздушной трассы
        /// </summary>
        public static List<AirspaceVolume> GetVolumesForAirways(Airway airway)
        {
            // Each consecutive pair of airway points yields a circle at the start point and a
            // corridor to the end point, plus one closing circle at the last point. Points A, B
            // and C give circle A, corridor AB, circle B, corridor BC and circle C, five volumes
            // in all. An airway with fewer than two points yields an empty list.
            List<AirspaceVolume> volumes = new List<AirspaceVolume>();

            AirspaceVolume ua, ub;
            double width = 2;

            int minLevel = Int32.MaxValue;
            int maxLevel = Int32.MinValue;

            AirwaySegment currentSeg = null;
            TimeInterval currentInt = null;

            // Airways of type LAL1 or LAL2 produce SpaceC volumes; every other type produces
            // SpaceA.
            VolumeType volumeType = VolumeType.SpaceA;
            if (airway.Type == AirwayType.LAL1 || airway.Type == AirwayType.LAL2)
                volumeType = VolumeType.SpaceC;
            else volumeType = VolumeType.SpaceA;

            for (int i = 0; i < airway.Points.Count - 1; i++)
            {
                AirwaySegment realSeg = null;
                Coordinate begin = airway.Points[i];
                Coordinate end = airway.Points[i + 1];
                // Looks for a part running from begin to end, then for one running the other way.
                // If neither matches, currentSeg keeps the part found for the previous pair, so
                // its width and levels carry forward.
                realSeg = airway.Parts.Find((seg) =>
                    {
                        if (!ReferenceEquals(null, seg))
                        {
                            if (begin == seg.Begin && end == seg.End)
                                return true;
                        }
                        return false;
                    });

                if (!ReferenceEquals(null, realSeg))
                    currentSeg = realSeg;
                else
                {
                    realSeg = airway.Parts.Find((seg) =>
                    {
                        if (!ReferenceEquals(null, seg))
                        {
                            if (end == seg.Begin && begin == seg.End)
                                return true;
                        }
                        return false;
                    });

                    if (!ReferenceEquals(null, realSeg))
                        currentSeg = realSeg;
                }


                // Width starts at 2 for every pair, so the radius width / 2 passed to the helpers
                // is at least 1 and never trips their positive-radius check.
                width = 2;

                if (!ReferenceEquals(null, currentSeg))
                {
                    // Takes the larger of the current part's width and the next part's width. For
                    // a part of width 6 followed by one of width 10, the width is 10 and the
                    // circle radius is 5.
                    width = Math.Max(2, currentSeg.Width);

                    // Поправка на случай, когда на конце линии меняется протяженность пространств.
                    int idx = airway.Parts.IndexOf(currentSeg);

                    if (idx < airway.Parts.Count - 1)
                        width = Math.Max(width, airway.Parts[idx + 1].Width);
                }

                // The level bounds are reset for each pair and then folded over every level band
                // of the current part. For bands 0–100 and 50–300 the result is Bottom 0 and Top
                // 300.
                minLevel = Int32.MaxValue;
                maxLevel = Int32.MinValue;

                if (!ReferenceEquals(null, currentSeg))
                    for (int j = 0; j < currentSeg.Levels.Count; j++)
                    {
                        minLevel = Math.Min(minLevel, currentSeg.Levels[j].MinLevel);
                        maxLevel = Math.Max(maxLevel, currentSeg.Levels[j].MaxLevel);
                    }

                // Добавление точек
                ua = GetCircleVolumeForPoint(begin, width / 2);
                ua.Type = volumeType;
                ua.Bottom = minLevel;
                ua.Top = maxLevel;

                ub = GetVolumeForSegment(begin, end, width / 2);
                ub.Type = volumeType;
                ub.Bottom = minLevel;
                ub.Top = maxLevel;

                volumes.Add(ua);
                volumes.Add(ub);

                // На конец последней линии маршрута тоже ставим точку
                if (i == airway.Points.Count - 2)
                {
                    ua = GetCircleVolumeForPoint(end, width / 2);
                    ua.Type = volumeType;
                    ua.Bottom = minLevel;
                    ua.Top = maxLevel;
                    volumes.Add(ua);
                }
            }

            return volumes;
        }

        /// <summary>
        /// Возвращает список volume-в для границы государства
        /// </summary>
        public static List<AirspaceVolume> GetVolumesForStateBorder(List<Coordinate> border)
        {
            // The ring becomes a single StateBorderSpace volume of width 50, passed as 25 to
            // MakeVolume1994, spanning levels 0 to 99990.
            List<AirspaceVolume> volumes = new List<AirspaceVolume>();

            AirspaceVolume ua, ub;
            double width = 50;

            int minLevel = 0;
            int maxLevel = 99990;

            TimeInterval int_day = new TimeInterval() { Kind = TimeIntervalKind.AlwaysClosed };

            VolumeType volumeType = VolumeType.StateBorderSpace;

            // Only the given ring is made into a volume; CalculateStateBorderSpaceVolumes calls
            // this once per ring of its own map.
            foreach (List<Coordinate> one_state_border in new[] { border })
            {
                AirspaceVolume v = AirspaceVolume.MakeVolume1994(one_state_border, width / 2, 1);
                v.Type = volumeType;
                v.Bottom = minLevel;
                v.Top = maxLevel;
                volumes.Add(v);
            }

            return volumes;
        }

        /// <summary>
        /// Возвращает список volume-в для последовательности точек
        /// </summary>
        public static List<AirspaceVolume> GetVolumesForPoints(List<Coordinate> points, List<double> segmentsWidthList)
        {
            // Requires at least two points and one width per segment; extra widths beyond Count -
            // 1 are ignored.
            if (ReferenceEquals(null, points))
                throw new ArgumentNullException("points");
            if (ReferenceEquals(null, segmentsWidthList))
                throw new ArgumentNullException("segmentsWidthList");
            if (points.Count < 2)
                throw new ArgumentException("Количество точек должно быть не меньше 2", "points");
            if (segmentsWidthList.Count < points.Count - 1)
                throw new ArgumentException("segmentsWidthList должен содержать информацию по каждому сегменту", "points");

            List<AirspaceVolume> volumes = new List<AirspaceVolume>();

            // Unlike GetVolumesForAirways, the width value is passed unchanged as both circle
            // radius and segment width. For points P0, P1, P2 with widths [4, 6], this gives
            // circle P0 radius 4, corridor P0–P1 width 4, circle P1 radius 6, corridor P1–P2 width
            // 6, and then the closing circle.
            for (int i = 0; i < points.Count - 1; i++)
            {
                volumes.Add(GetCircleVolumeForPoint(points[i], segmentsWidthList[i]));
                volumes.Add(GetVolumeForSegment(points[i],
                                                points[i + 1],
                                                segmentsWidthList[i]));
            }

            // На конец последней линии маршрута тоже ставим точку
            volumes.Add(GetCircleVolumeForPoint(points[points.Count - 1],
                                                segmentsWidthList[points.Count - 2]));

            return volumes;
        }

        /// <summary>
        /// Получает volume из сегмента
        /// </summary>
        public static AirspaceVolume GetVolumeForSegment(Coordinate p1, Coordinate p2, double segmentWidth)
        {
            // Coincident end points cannot form a corridor, so they return a circle of radius
            // segmentWidth. That case is checked before the width test, which leaves the radius
            // check in GetCircleVolumeForPoint to handle non-positive values there.
            if (ReferenceEquals(null, p1))
                throw new ArgumentNullException("p1");
            if (ReferenceEquals(null, p2))
                throw new ArgumentNullException("p2");
            if (p1 == p2)
                return GetCircleVolumeForPoint(p1, segmentWidth);
            if (segmentWidth <= 0)
                throw new ArgumentNullException("segmentWidth", "Ширина должна быть больше 0");

            AirspaceVolume volume = new AirspaceVolume();
            PointD pd1 = new PointD(p1.X, p1.Y);
            PointD pd2 = new PointD(p2.X, p2.Y);

            // GeometryService returns the corridor outline as PointD values; they are converted
            // back to Coordinate and appended to the new volume's border.
            List<PointD> res = GeometryService.GetVolumeForSegment(pd1, pd2, segmentWidth);

            volume.Border.AddRange(res.ConvertAll<Coordinate>(p => new Coordinate(p.X, p.Y)));

            return volume;
        }

        /// <summary>
        /// Получает кружочек для указанной точки
        /// </summary>
        /// <param name="center">Координаты центра кружка</param>
        /// <param name="radius">Радиус кружка</param>
        public static AirspaceVolume GetCircleVolumeForPoint(Coordinate center, double radius)
        {
            // The result is a volume described only by Center and Radius, with no border points; a
            // zero or negative radius throws.
            if (ReferenceEquals(null, center))
                throw new ArgumentNullException("center");
            if (radius <= 0)
                throw new ArgumentNullException("radius", "Радиус должен быть больше 0");

            return new AirspaceVolume()
            {
                Center = center,
                Radius = radius
            };
        }

        public virtual List<AirspaceElement> Ports
        {
            get { return _ports; }

            // The change event fires only when a different list reference is assigned, not when
            // the same list's contents change.
            set
            {
                if (_ports != value)
                {
                    _ports = value;
                    RaisePropertyChangedEvent("Ports");
                }
            }
        }

        #endregion

        public void UpdatePointInsideRegion()
        {
        }

        public static Map Current
        {
            get
            {
                return _current;
            }
            // Setting the current map optionally validates all its elements first, as RunSettings
            // decides.
            set
            {
                _current = value;

                if (RunSettings.Settings.ValidateMapOnStart && !ReferenceEquals(null, _current))
                    _current.ValidateAllElements();

                // A map whose SortedPoints index is empty, such as one just loaded, has its point
                // and airway indices rebuilt and its elements synchronized. It then gets the same
                // unsubscribe-then-subscribe pair the constructor makes.
                if (!ReferenceEquals(null, _current) && _current.SortedPoints.Count == 0)
                {
                    // Во всех случаях надо обновить sorted точки
                    _current.UpdateSortedPoints();
                    _current.UpdateSortedAirways();
                    _current.SynchronizeAllMapElements();
                    _current.UnSubscrbeOnListsChanges();
                    _current.SubscrbeOnListsChanges();
                }
            }
        }

        public static Map MergedMap
        {
            get
            {
                return _mergedMap;
            }
            set
            {
                _mergedMap = value;
            }
        }

        /// <summary>
        /// Выполняет слияние текущей карты и mergedMap.
        /// Выполняется путем очищения массивов внутри текущей карты и добавления в них элементов из mergedMap.
        /// При этом ссылки на current и mergedMap не меняются.
        /// </summary>
        public static void ApplyMergedMap()
        {
            // Requires both Current and MergedMap to be set.
            Map cur = Map.Current;

            // The four lists are refilled in update mode; EndUpdate then reports one change each,
            // which rebuilds AllElements and the sorted indices.
            cur.Points.BeginUpdate();
            cur.Volumes.BeginUpdate();
            cur.Airways.BeginUpdate();
            cur.Routes.BeginUpdate();

            cur.Points.Clear();
            cur.Points.AddRange(Map.MergedMap.Points);

            cur.Volumes.Clear();
            cur.Volumes.AddRange(Map.MergedMap.Volumes);

            cur.Airways.Clear();
            cur.Airways.AddRange(Map.MergedMap.Airways);

            cur.Routes.Clear();
            cur.Routes.AddRange(Map.MergedMap.Routes);

            cur.Points.EndUpdate(true);
            cur.Volumes.EndUpdate(true);
            cur.Airways.EndUpdate(true);
            cur.Routes.EndUpdate(true);
        }
        public static string MapFileName
        {
            get
            {
                return _mapFileName;
            }
        }

        public static string MapBackupFileName
        {
            get
            {
                return _mapBackupFileName;
            }
        }

        #region static Events and their supplying code

        /// <summary>
        /// Static backing delegate, so handlers receive changes from any map instance and stay
        /// attached until removed.
        /// </summary>
        private static EventHandler<ElementChangedEventArgs> _mapElementChanged;

        /// <summary>
        /// Вызывается, когда что-то из элементов карты изменилось.
        /// <c>e.Modified</c> содержит тот элемент, что изменился.
        /// </summary>
        public static event EventHandler<ElementChangedEventArgs> MapElementChanged
        {
            add { _mapElementChanged += value; }
            remove { _mapElementChanged -= value; }
        }

        /// <summary>
        /// Вызывает <see cref="MapElementChanged"/>.
        /// </summary>
        public static void RaiseMapElementChangedEvent(ElementChangedEventArgs args)
        {
            // The event is raised with a null sender because it is static; the modified element
            // travels only in args.
            if (_mapElementChanged != null)
                _mapElementChanged(null, args);
        }

        #endregion

        #region Deserialization - must not used

        protected Map(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The list-change handlers are detached before the lists below are replaced with the
            // deserialized ones.
            UnSubscrbeOnListsChanges();

            try
            {
                // Each key here must match the one used in GetObjectData. A failure on a required
                // key is caught by the outer handler and logged, which leaves the remaining fields
                // at their initializer values.
                _airways = (EventedList<Airway>)info.GetValue("b", typeof(EventedList<Airway>));
                _points = (EventedList<MapPoint>)info.GetValue("c", typeof(EventedList<MapPoint>));
                _controlArea = (AirspaceVolume)info.GetValue("d", typeof(AirspaceVolume));
                _viewArea = (AirspaceVolume)info.GetValue("e", typeof(AirspaceVolume));
                _volumes = (EventedList<AirspaceVolume>)info.GetValue("g", typeof(EventedList<AirspaceVolume>));
                // Key "h" has its own fallback, so a stream without caption places still loads
                // with an empty list.
                try
                {
                    _gisCaptionPlaces = (List<GisCaptionPlace>)info.GetValue("h", typeof(List<GisCaptionPlace>));
                }
                catch
                {
                    _gisCaptionPlaces = new List<GisCaptionPlace>();
                }
                _routes = (EventedList<FlightRoute>)info.GetValue("i", typeof(EventedList<FlightRoute>));

                try
                {
                    // "j" is read only when IsOBREREN is off, matching GetObjectData; any failure
                    // leaves _ports as the empty list set by its initializer.
                    if(!RunSettings.Settings.IsOBREREN)
                        _ports = (List<AirspaceElement>)info.GetValue("j", typeof(List<AirspaceElement>));
                }
                catch { }

                // Поля, нужные для оптимизации времени загрузки
                try
                {
                    // The grid caches are stored only when IsOBREREN is off, so a file saved with a
                    // different IsOBREREN setting simply leaves these fields at their defaults. The
                    // inner catch swallows the read failure.
                    if (!RunSettings.Settings.IsOBREREN)
                    {
                        _cells = (List<MapGridCell>)info.GetValue("k", typeof(List<MapGridCell>));
                        tempPointsByGrid = (List<Pair<MapGridCell, List<MapPoint>>>)info.GetValue("l", typeof(List<Pair<MapGridCell, List<MapPoint>>>));
                        tempVolumesByGrid = (List<Pair<MapGridCell, List<AirspaceVolume>>>)info.GetValue("m", typeof(List<Pair<MapGridCell, List<AirspaceVolume>>>));
                        tempVolumesByPoint = (List<Pair<MapPoint, List<AirspaceVolume>>>)info.GetValue("n", typeof(List<Pair<MapPoint, List<AirspaceVolume>>>));
                    }
                }
                catch
                {
                }

                // Поля, сериализуемые только для ММП
                try
                {
                    // Keys "o" and "p" are written only when IsOBREREN is set; loading without them
                    // leaves both lists empty rather than failing.
                    if (RunSettings.Settings.IsOBREREN)
                    {
                        try
                        {
                            _borderSpacesVolumes = (EventedList<AirspaceVolume>)info.GetValue("o", typeof(EventedList<AirspaceVolume>));
                            _acSpacesVolumes = (EventedList<AirspaceVolume>)info.GetValue("p", typeof(EventedList<AirspaceVolume>));
                        }
                        catch
                        {
                            _borderSpacesVolumes = new EventedList<AirspaceVolume>();
                            _acSpacesVolumes = new EventedList<AirspaceVolume>();
                        }
                    }
                }
                catch
                {
                }
            }
            catch (Exception ex)
            {
                Utils.Log.Add(ex);
            }
        }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Writes the same single-letter keys that the serialization constructor reads;
            // changing a key in one place requires the same change in the other.
            base.GetObjectData(info, context);

            info.AddValue("b", _airways);
            info.AddValue("c", _points);
            info.AddValue("d", _controlArea);
            info.AddValue("e", _viewArea);
            info.AddValue("g", _volumes);
            info.AddValue("h", _gisCaptionPlaces);
            info.AddValue("i", _routes);
            if (!RunSettings.Settings.IsOBREREN)
                info.AddValue("j", _ports);

            if (!RunSettings.Settings.IsOBREREN)
            {
                info.AddValue("k", _cells);

                // The three sorted indices are copied into lists of Pair, the shape the
                // constructor reads back into the temp lists. Only the outer containers are new;
                // the inner lists are the same objects.
                List<Pair<MapGridCell, List<MapPoint>>> tempPointsList = new List<Pair<MapGridCell, List<MapPoint>>>();
                List<Pair<MapGridCell, List<AirspaceVolume>>> tempVolumesList = new List<Pair<MapGridCell, List<AirspaceVolume>>>();
                List<Pair<MapPoint, List<AirspaceVolume>>> tempPointVolumesList = new List<Pair<MapPoint, List<AirspaceVolume>>>();

                foreach (KeyValuePair<MapGridCell, List<MapPoint>> kvp in _pointsByGrid)
                    tempPointsList.Add(new Pair<MapGridCell, List<MapPoint>>(kvp.Key, kvp.Value));

                info.AddValue("l", tempPointsList);

                foreach (KeyValuePair<MapGridCell, List<AirspaceVolume>> kvp in _volumesByGrid)
                    tempVolumesList.Add(new Pair<MapGridCell, List<AirspaceVolume>>(kvp.Key, kvp.Value));

                info.AddValue("m", tempVolumesList);

                foreach (KeyValuePair<MapPoint, List<AirspaceVolume>> kvp in _volumesByPoint)
                    tempPointVolumesList.Add(new Pair<MapPoint, List<AirspaceVolume>>(kvp.Key, kvp.Value));

                info.AddValue("n", tempPointVolumesList);
            }

            // Спец. волюмы сериализуются только для мдп
            if (RunSettings.Settings.IsOBREREN && !ReferenceEquals(null, _borderSpacesVolumes))
                info.AddValue("o", _borderSpacesVolumes);

            if (RunSettings.Settings.IsOBREREN && !ReferenceEquals(null, _acSpacesVolumes))
                info.AddValue("p", _acSpacesVolumes);
        }

        /// <summary>
        /// Runs after the whole object graph has been deserialized, so the lists restored in the
        /// constructor are fully populated when ExecuteOnDeserializedMethod is called.
        /// </summary>
        [OnDeserialized]
        protected void OnDeserializedMethod(StreamingContext context)
        {
            ExecuteOnDeserializedMethod();
        }

        #endregion
    }
}

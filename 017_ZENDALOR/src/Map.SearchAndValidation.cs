using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using BaseCommonLibrary;

namespace ZENDALOR
{
    /// <summary>
    /// Карта
    /// </summary>
    public partial class Map : BaseBeginEndUpdateClass
    {
        #region Методы

        #region Поиск элементов

        /// <summary>
        /// Поиск ближайшей к заданным координатам точки карты
        /// </summary>
        /// <param name="coord">Координаты точки</param>
        /// <returns>Ближайшая точка или null, если точка не найдена</returns>
        public MapPoint FindNearestPoint(Coordinate coord)
        {
            double mind2 = double.MaxValue;
            int minindex = -1;

            List<MapPoint> list;
            // Works on a snapshot so the lock is not held during the distance loop. The same
            // copy-under-lock pattern is used by the other searches below.
            lock (_points) { list = new List<MapPoint>(_points); }
            foreach (MapPoint p in list)
            {
                double d2 = Coordinate.DistanceSquared(coord, p);
                if (d2 < mind2)
                {
                    mind2 = d2;
                    // IndexOf costs a second pass over the list. It finds the first equal item,
                    // which for a distinct reference is the current one.
                    minindex = list.IndexOf(p);
                }
            }

            // Accepts the nearest point only if its squared distance is under 5, in the units of
            // Coordinate.DistanceSquared. With no points, or none that near, the result is null.
            return mind2 < 5 ? list[minindex] : null;
        }

        /// <summary>
        /// Найти точку по ссылке (среди точек карты и временных точек)
        /// </summary>
        /// <param name="point">Ссылка</param>
        /// <returns>Точка карты, если успешно</returns>
        public MapPoint FindPointPrecise(MapPoint point)
        {
            // Поиск в точках карты
            MapPoint fp;
            lock (_points) { fp = _points.Find(p => ReferenceEquals(point, p)); }
            if (ReferenceEquals(null, fp))
                // Поиск во временных точках
                lock (_tempPoints) { fp = _tempPoints.Find(p => ReferenceEquals(point, p)); }

            return fp;
        }

        /// <summary>
        /// Поиск авиамаршрута по коду
        /// </summary>
        /// <param name="code">Код авиамаршрута</param>
        /// <returns>Авиамаршрут/Null</returns>
        public Airway FindAirway(string code)
        {
            if (string.IsNullOrEmpty(code))
                return null;


            // The code is transliterated before lookup, so Latin input matches keys stored in
            // Cyrillic.
            code = Utils.TransliterateToRus(code, false);

            Airway fa = null;
            lock (_sortedAirways)
                fa = _sortedAirways.ContainsKey(code) ? _sortedAirways[code] : null;

            // If there is no exact match, a code starting with "У" is retried once with that first
            // letter removed.
            if (ReferenceEquals(null, fa) && code.StartsWith("У"))
            {
                code = code.Substring(1);
                lock (_sortedAirways)
                    fa = _sortedAirways.ContainsKey(code) ? _sortedAirways[code] : null;
            }

            return fa;
        }

        /// <summary>
        /// Поиск авиамаршрута по коду
        /// </summary>
        /// <param name="code">Код авиамаршрута</param>
        /// <param name="pointCode">Код точки, содержащейся хотя бы в одном из участков маршрута</param>
        /// <returns>Авиамаршрут/Null</returns>
        public Airway FindAirway(string code, string pointCode)
        {
            // Unlike the single-argument overload, there is no null or empty guard before
            // transliteration and lookup.
            code = Utils.TransliterateToRus(code, false);
            pointCode = Utils.TransliterateToRus(pointCode, false);

            Airway fa;
            lock (_sortedAirways)
                fa = _sortedAirways.ContainsKey(code) ? _sortedAirways[code] : null;

            // The airway counts as found only if one of its points has the given point code.
            // Otherwise the search goes on to the shortened code.
            if (!ReferenceEquals(null, fa))
                if (ReferenceEquals(null, fa.Points.Find(p => p.Code == pointCode)))
                    fa = null;

            if (ReferenceEquals(null, fa) && code.StartsWith("У"))
            {
                code = code.Substring(1);
                lock (_sortedAirways)
                    fa = _sortedAirways.ContainsKey(code) ? _sortedAirways[code] : null;

                if (!ReferenceEquals(null, fa))
                    if (ReferenceEquals(null, fa.Points.Find(p => p.Code == pointCode)))
                        fa = null;
            }

            return fa;
        }

        /// <summary>
        /// Поиск авиамаршрута по уникальному номеру
        /// </summary>
        /// <param name="id">Уникальный номер авиамаршрута/Null</param>
        /// <returns>Авиамаршрут/Null</returns>
        public Airway FindAirway(decimal? id)
        {
            if (!id.HasValue)
                return null;

            lock (_airways)
                return _airways.Find(a => a.Id == id);
        }

        /// <summary>
        /// Поиск участка авиамаршрута по уникальному номеру
        /// </summary>
        /// <param name="id">Уникальный номер авиамаршрута/Null</param>
        /// <returns>Null</returns>
        public Airway FindAirwaySegment(decimal? id)
        {
            return null;
        }

        /// <summary>
        /// Поиск объёма по коду
        /// </summary>
        /// <param name="code">Код объёма/Null</param>
        /// <returns>Объём/Null</returns>
        public AirspaceVolume FindVolume(string code)
        {
            if (string.IsNullOrEmpty(code))
                return null;

            lock (_volumes)
                return _volumes.Find(v => v.Code == code);
        }

        /// <summary>
        /// Поиск объёма по коду и типам
        /// </summary>
        /// <param name="types">Список типов объёмов/Null или Empty</param>
        /// <param name="code">Код объёма/Null</param>
        /// <returns>Объём/Null</returns>
        public AirspaceVolume FindVolume(List<VolumeType> types, string code)
        {
            lock (_volumes)
                return _volumes.Find(v => (ReferenceEquals(null, types) || types.Contains(v.Type)) && v.Code == code);
        }

        /// <summary>
        /// Поиск объёма по уникальному номеру
        /// </summary>
        /// <param name="id">Уникальный номер объёма/Null</param>
        /// <returns>Объём Null</returns>
        public AirspaceVolume FindVolume(decimal? id)
        {
            if (!id.HasValue)
                return null;

            lock (_volumes)
                return _volumes.Find(v => (v.Id == id));
        }

        /// <summary>
        /// Поиск объёма по типу и идентификационному номеру
        /// </summary>
        /// <param name="type">Тип объёма</param>
        /// <param name="id">Идентификационный номер объёма</param>
        /// <returns>Объём Null</returns>
        public AirspaceVolume FindVolume(VolumeType type, decimal? id)
        {
            if (!id.HasValue)
                return null;

            lock (_volumes)
                return _volumes.Find(v => ((v.Id == id) && type.HasFlag(v.Type)));
        }

        public int FindFIR_LCP4Point(Coordinate c, out AirspaceVolume vol1, out AirspaceVolume vol2, out AirspaceVolume vol3, VolumeType type = VolumeType.Default)
        {
            // With the default type, a map point with IsMvl set is matched against LCP4 volumes,
            // and anything else against FIR volumes.
            if (type == VolumeType.Default)
                type = (c is MapPoint && (c as MapPoint).IsMvl) ? VolumeType.LCP4 : VolumeType.FIR;

            // Volumes whose outline contains this coordinate come first. Only when there are none
            // is the search widened to volumes that contain it inside. At most three volumes are
            // returned through the out parameters, but the return value is the full count.
            var cl = _volumes.FindAll(v => v.Type.HasFlag(type) && v.HasBorderPoint(c));
            vol3 = vol2 = vol1 = null;
            if (cl.Count == 0)
                cl = _volumes.FindAll(v => v.Type.HasFlag(type) && v.HasInside(c));
            if (cl.Count > 0) { vol1 = cl[0]; }
            if (cl.Count > 1) { vol2 = cl[1]; }
            if (cl.Count > 2) { vol3 = cl[2]; }
            return cl.Count;
        }

        /// <summary>
        /// Поиск ПОС по коду
        /// </summary>
        /// <param name="code">Code</param>
        public AirspaceElement FindPort(string code)
        {
            if (string.IsNullOrEmpty(code))
                return null;

            // Port codes are matched in upper case. The stored codes are compared as they are.
            code = code.ToUpper();
            lock (_ports)
                return _ports.Find(p => p.Code == code);
        }

        /// <summary>
        /// Поиск ПОС по уникальному номеру
        /// </summary>
        /// <param name="id">Уникальный номер ПОС</param>
        public AirspaceElement FindPort(int id)
        {
            lock (_ports)
                return _ports.Find(p => p.Id == id);
        }

        /// <summary>
        /// Получить уникальный номер ПОС для записи в ТС в БД
        /// </summary>
        /// <param name="code">Код ПОС</param>
        /// <returns>Уникальный номер/Null</returns>
        public decimal GetPortId(string code)
        {
            AirspaceElement p = FindPort(code);
            if (!ReferenceEquals(null, p))
                return p.Id;
            // 0 is returned when no port has this code.
            return 0;
        }

        /// <summary>
        /// Получить код ПОС по его уникальному номеру
        /// </summary>
        /// <param name="id">Уникальный номер</param>
        /// <param name="isInternational">ПОС были указаны языке ICAO или на русском</param>
        /// <returns>Код ПОС</returns>
        public string GetPortName(decimal? id, bool isInternational)
        {
            if (!id.HasValue)
                return string.Empty;
            // The decimal id is cast to int for the port lookup. A missing id gives an empty
            // string, while an unknown id gives null.
            AirspaceElement p = FindPort((int)id.Value);
            if (!ReferenceEquals(null, p))
                return isInternational ? p.CodeLat : p.Code;

            return null;
        }

        /// <summary>
        /// Поиск эшелона по коду
        /// </summary>
        /// <param name="code">Код эшелона/Null</param>
        public FlightRoute FindRoute(string code)
        {
            // No lock is taken here, unlike in the other searches.
            return _routes.Find(rt => rt.Code == code);
        }

        #endregion

        #region Проверяет новое значение

        /// <summary>
        /// Проверяет новое значение кода и выдаёт описание ошибки при неверном коде
        /// </summary>
        /// <param name="newCode">Новое значение</param>
        /// <param name="obj">Ссылочный объект</param>
        /// <param name="vr">Результат валидации</param>
        public void CheckNewCode(string newCode, object obj, ref ValidateResult vr)
        {
            // With IsGC set, every new value is accepted without checking.
            if (RunSettings.Settings.IsGC)
                vr = new ValidateResult(true);
            else
            {
                AirspaceElement element = obj as AirspaceElement;
                if (ReferenceEquals(null, element))
                    return;

                if (element is MapPoint)
                {
                    List<MapPoint> lst;
                    lock (_points) { lst = new List<MapPoint>(_points); }
                    MapPoint p = lst.Find(q => q.Code == newCode);
                    if (ReferenceEquals(p, null))
                        vr = new ValidateResult(true);
                    else
                        vr = new ValidateResult(false, string.Format("{0} с кодом \"{1}\" уже существует.", EnumHandler.GetEnumDescription(p.Type), newCode));
                }
                else if (element is AirspaceVolume)
                {
                    List<AirspaceVolume> lst;
                    lock (_volumes) { lst = new List<AirspaceVolume>(_volumes); }
                    // The volume being edited is excluded, so keeping its own code is accepted.
                    AirspaceVolume a = lst.Find(q => q.Code == newCode && q != (obj as AirspaceVolume));
                    if (ReferenceEquals(a, null))
                        vr = new ValidateResult(true);
                    else
                        vr = new ValidateResult(false, string.Format("{0} с кодом \"{1}\" уже существует.", EnumHandler.GetEnumDescription(a.Type), newCode));
                }
                else if (element is Airway)
                {
                    List<Airway> lst;
                    lock (_airways) { lst = new List<Airway>(_airways); }
                    // Airway codes have to be unique only among airways of the same type.
                    Airway aw = lst.Find(a => a.Type == (obj as Airway).Type && a.Code == newCode);
                    if (ReferenceEquals(aw, null))
                        vr = new ValidateResult(true);
                    else
                        vr = new ValidateResult(false, string.Format("{0} с кодом \"{1}\" уже существует.", EnumHandler.GetEnumAttachment(aw.Type), newCode));
                }
                else if (element is FlightRoute)
                {
                    List<FlightRoute> lst;
                    lock (_routes) { lst = new List<FlightRoute>(_routes); }
                    // The route being edited is excluded from the duplicate search.
                    FlightRoute r = lst.Find(rt => rt.Code == newCode && rt != (obj as FlightRoute));
                    if (ReferenceEquals(r, null))
                        vr = new ValidateResult(true);
                    else
                        vr = new ValidateResult(false, string.Format("Маршрут с кодом \"{0}\" уже существует.", newCode));
                }
            }
        }

        /// <summary>
        /// Проверяет новое значение координат и выдаёт описание ошибки при неверных координатах
        /// </summary>
        /// <param name="newValue">Новое значение</param>
        /// <param name="mapPoint">Точка карты</param>
        /// <param name="vr">Результат валидации</param>
        public void CheckNewCoordinate(Coordinate newValue, MapPoint mapPoint, ref ValidateResult vr)
        {
            if (RunSettings.Settings.IsGC)
                vr = new ValidateResult(true);
            else
            {
                // Only an exact coordinate match (tolerance 0) counts. A match is an error only
                // when it is a different point of the same type.
                MapPoint p = FindPoint(newValue, 0d);
                if (ReferenceEquals(null, p) || ReferenceEquals(mapPoint, p) || p.Type != mapPoint.Type)
                    vr = new ValidateResult(true);
                else
                    vr = new ValidateResult(false, string.Format("{0} с координатами \"{1}\" уже существует.", ConvertFacilityTypeToString(mapPoint.Type), CoordinateFormat.Telegram15sp.ToString(newValue)));
            }
        }

        /// <summary>
        /// Проверяет новое значение позывного и выдаёт описание ошибки при неверном позывном
        /// </summary>
        /// <param name="newCallLetter">Новое значение</param>
        /// <param name="airspaceVolume">Объём</param>
        /// <param name="vr">Результат валидации</param>
        public void CheckNewCallLetter(string newCallLetter, AirspaceVolume airspaceVolume, ref ValidateResult vr)
        {
            if (ReferenceEquals(null, airspaceVolume))
                return;

            List<AirspaceVolume> lst;
            lock (_volumes) { lst = new List<AirspaceVolume>(_volumes); }
            // The volume being edited is excluded. A null call letter matches other volumes whose
            // call letter is null.
            AirspaceVolume v = lst.Find(a => a.CallLetter == newCallLetter && a != airspaceVolume);
            if (ReferenceEquals(v, null))
                vr = new ValidateResult(true);
            else
                vr = new ValidateResult(false, string.Format("{0} с позывным \"{1}\" уже существует.", EnumHandler.GetEnumDescription(v.Type), newCallLetter));
        }

        #endregion

        #region Работа с точками карты

        /// <summary>
        /// Преобразует значение перечисления типа точки в строку
        /// </summary>
        /// <param name="type">Тип точки</param>
        /// <returns>Строка с типом точки</returns>
        public static string ConvertFacilityTypeToString(FacilityType type)
        {
            switch (type)
            {
                case FacilityType.POD: return "ПОД";
                case FacilityType.PDZ: return "ПДЗ";
                case FacilityType.OPRS: return "ОПРС";
                case FacilityType.VORDME: return "ВОР/ДМЕ";
                case FacilityType.Airport: return "Аэродром";
                case FacilityType.LandingGround: return "Площадка";
                case FacilityType.GeoPoint: return "Геоточка";
                case FacilityType.Obstacle: return "Препятствие";
                case FacilityType.Heliport: return "Вертодром";
                default: return "";
            }
        }

        #endregion

        #region Остальное

        /// <summary>
        /// Получает ссылку на элемент карты по ссылке с последующим добавлением найденного элемента в элементы карты.
        /// Если ссылка на элемент не синхронизирована с картой (отсутствует среди элементов карты), ссылка автоматически синхронизируется.
        /// </summary>
        /// <param name="element">Объект с ссылкой на элемент карты</param>
        /// <returns>Объект с синхронизированной ссылкой на элемент карты</returns>
        public AirspaceElement GetSynchronizedObject(object element)
        {
            if (ReferenceEquals(null, element))
                return null;

            AirspaceElement synchObject = null;
            if (element is AirspaceElement)
            {
                AirspaceElement ae = element as AirspaceElement;
                if (element is MapPoint)
                {
                    if (ae.Id > 0)
                    {
                        // Поиск по Id
                        synchObject = FindPoint(ae.Id);
                        if (!ReferenceEquals(null, synchObject))
                            return synchObject;
                    }

                    // Поиск по Code
                    synchObject = FindPoint(ae.Code, null);
                    if (!ReferenceEquals(null, synchObject))
                        return synchObject;
                    else
                    {
                        Utils.Log.Add(new LogRecord() { Type = LogRecordType.Error, Text = "Ошибка синхронизации данных " + element.ToString(), Attachment = element }, true);
                        return ae;
                    }
                }
                else if (element is AirspaceVolume)
                {
                    if (ae.Id > 0)
                    {
                        // Поиск по Id
                        synchObject = FindVolume(ae.Id);
                        if (!ReferenceEquals(null, synchObject))
                            return synchObject;
                    }

                    // Поиск по Code
                    synchObject = FindVolume(ae.Code);
                    if (!ReferenceEquals(null, synchObject))
                        return synchObject;
                    else
                    {
                        Utils.Log.Add(new LogRecord() { Type = LogRecordType.Error, Text = "Ошибка синхронизации данных " + element.ToString(), Attachment = element }, true);
                        return ae;
                    }
                }
                else if (element is Airway)
                {
                    if (ae.Id > 0)
                    {
                        // Поиск по Id
                        synchObject = FindAirway(ae.Id);
                        if (!ReferenceEquals(null, synchObject))
                            return synchObject;
                    }

                    // Поиск по Code
                    synchObject = FindAirway(ae.Code);
                    if (!ReferenceEquals(null, synchObject))
                        return synchObject;
                    else
                    {
                        Utils.Log.Add(new LogRecord() { Type = LogRecordType.Error, Text = "Ошибка синхронизации данных " + element.ToString(), Attachment = element }, true);
                        return ae;
                    }
                }
                else if (element is AirwaySegment)
                {
                    /* Так как участок НЕ является объектом автономной работы -- синхронизируем ссылку на владелец(Airway)
                       синхронизирует ссылки на точки */
                    AirwaySegment segment = element as AirwaySegment;

                    Airway airw = (element as AirwaySegment).Airway;
                    Airway airwSync = GetSynchronizedObject(airw) as Airway;
                    // If the airway could not be synchronized, or was already the map's own
                    // object, the segment is returned unchanged. The end points are not touched in
                    // that case.
                    bool b = !ReferenceEquals(null, airwSync) && !ReferenceEquals(airw, airwSync);
                    if (!b)
                        return ae;

                    // The segment is relinked to the map's airway before its ends are replaced. A
                    // failure on Begin or End returns the segment with only the earlier steps
                    // applied.
                    segment.SetAirway(airwSync, true);

                    Coordinate c = segment.Begin;
                    Coordinate cSync = GetSynchronizedObject(c) as Coordinate;
                    b = !ReferenceEquals(null, cSync) && !ReferenceEquals(c, cSync);
                    if (!b)
                        return ae;

                    segment.Begin = cSync;

                    c = segment.End;
                    cSync = GetSynchronizedObject(c) as Coordinate;
                    b = !ReferenceEquals(null, cSync) && !ReferenceEquals(c, cSync);
                    if (!b)
                        return ae;

                    segment.End = cSync;

                    // The lookup uses the == operator of AirwaySegment, not a reference check.
                    synchObject = airwSync.Parts.Find(s => segment == s);
                    if (!ReferenceEquals(null, synchObject))
                        return synchObject;                    
                    else
                    {
                        Utils.Log.Add(new LogRecord() { Type = LogRecordType.Error, Text = "Ошибка синхронизации данных " + element.ToString(), Attachment = element }, true);
                        return ae;
                    }
                }
                else
                {
                    Utils.Log.Add(new LogRecord() { Type = LogRecordType.Error, Text = "Ошибка синхронизации данных " + element.ToString(), Attachment = element }, true);
                    return ae;
                }
            }
            else
            {
                LogRecord lr = new LogRecord() { Type = LogRecordType.Warning, Text = "Ошибка синхронизации данных " + element.ToString(), Attachment = element };
                Utils.Log.Add(lr, true);
                return null;
            }
        }

        /// <summary>
        /// Возвращает объём-родитель для объёма
        /// </summary>
        /// <param name="child">Объёма, для которого требуется найти объём-родитель</param>
        /// <returns>Объём/Null</returns>
        public AirspaceVolume GetParentVolume(AirspaceVolume child)
        {
            // Finds the first volume whose Children list contains this volume. Gives null for a
            // top-level volume.
            lock (_volumes)
                return _volumes.Find(v => v.Children.Contains(child));
        }

        /// <summary>
        /// Возвращает список препятствий расположенных внутри указанного объёма
        /// </summary>
        /// <param name="volume">Объём</param>
        /// <returns>Препятствия</returns>
        public List<Obstacle> GetObstaclesForAirspaceVolume(AirspaceVolume volume)
        {
            if (ReferenceEquals(null, volume))
                throw new ArgumentNullException("volume");

            List<Obstacle> obstacles = new List<Obstacle>();

            List<MapPoint> lst;
            lock (_points) { lst = new List<MapPoint>(_points); }
            // Only points of type Obstacle are checked. Circle and polygon volumes are tested. For
            // the sector and ellipse shapes, inside stays false, so none of their obstacles are
            // returned.
            for (int i = 0; i < lst.Count; i++)
                if (lst[i].Type == FacilityType.Obstacle)
                {
                    Obstacle o = lst[i] as Obstacle;
                    bool inside = false;
                    switch (volume.ShapeType)
                    {
                        case VolumeShapeType.Circle:
                            // Compares squared values so that no square root is needed: Radius²
                            // against the squared distance from the center.
                            inside = Math.Pow(volume.Radius, 2) >= Coordinate.DistanceSquared(volume.Center, o);
                            break;
                        case VolumeShapeType.Polygon:
                            inside = o.IsInside(volume.Border);
                            break;
                        case VolumeShapeType.SectorOfCircle:
                            break;
                        case VolumeShapeType.SectorOfRing:
                            break;
                        case VolumeShapeType.Ellipse:
                            break;
                        default:
                            break;
                    }
                    if (inside)
                        obstacles.Add(o);
                }

            return obstacles;
        }

        /// <summary>
        /// Возвращает дополнительные атрибуты объекта
        /// </summary>
        /// <param name="airspaceElement">Объект</param>
        /// <returns>Дополнительные атрибуты/null</returns>
        public Dictionary<string, object> GetAdditions(AirspaceElement airspaceElement)
        {
            if (ReferenceEquals(null, airspaceElement))
                return null;

            // Attributes are found by the element's ObjectId, not by code.
            GisCaptionPlace gcp = _gisCaptionPlaces.Find(p => p.ObjectId == airspaceElement.ObjectId);
            if (ReferenceEquals(null, gcp))
                return null;

            return gcp.Dictionary;
        }

        /// <summary>
        /// Получнеие списка точек на плоскости из списка координат
        /// </summary>
        /// <param name="coordinates">Координата</param>
        /// <returns>Список точек заданных координат</returns>
        public static List<PointF> CoordinatesToPointsF(List<Coordinate> coordinates)
        {
            if (ReferenceEquals(null, coordinates))
                throw new ArgumentNullException("coordinates");

            // The X and Y values are narrowed to float, so precision beyond float is lost.
            return coordinates.ConvertAll<PointF>(p => new PointF((float)p.X, (float)p.Y));
        }

        /// <summary>
        /// Получнеие списка точек на плоскости из списка координат
        /// </summary>
        /// <param name="coordinates">Координата</param>
        /// <returns>Список точек заданных координат</returns>
        public static List<PointD> CoordinatesToPoints(List<Coordinate> coordinates)
        {
            if (ReferenceEquals(null, coordinates))
                throw new ArgumentNullException("coordinates");

            return coordinates.ConvertAll<PointD>(p => new PointD(p.X, p.Y));
        }

        /// <summary>
        /// Возвращает список точек границы между двумя точками
        /// </summary>
        /// <param name="from">Начальная координата</param>
        /// <param name="to">Конечная координата</param>
        /// <param name="includeFromTo">Включать в список координату from и to</param>
        /// <returns>Координаты границы</returns>
        public List<Coordinate> GetStateBorderPart(Coordinate from, Coordinate to, bool includeFromTo = true)
        {
            if (ReferenceEquals(null, from))
                throw new ArgumentNullException("from");
            if (ReferenceEquals(null, to))
                throw new ArgumentNullException("to");

            List<Coordinate> results = new List<Coordinate>();
            // from and to are added before and after the border points they were matched to. The
            // border points themselves are always included.
            if (includeFromTo)
                results.Add(from);
            int bi = -1;
            int ei = -1;
            List<Coordinate> border = null;
            double mind = double.MaxValue;
            // Picks the border line that has the point nearest to from. bi is that point's index.
            // Only this border is then searched for the point nearest to to.
            for (int i = 0; i < _stateBorder.Count; i++)
            {
                List<Coordinate> b = _stateBorder[i];
                for (int j = 0; j < b.Count; j++)
                {
                    double d = Coordinate.DistanceSquared(from, b[j]);
                    if (d < mind)
                    {
                        border = b;
                        mind = d;
                        bi = j;
                    }
                }
            }
            mind = double.MaxValue;
            // ei is looked up only on the border picked above, so both ends of the part lie on the
            // same line.
            for (int i = 0; i < border.Count; i++)
            {
                double d = Coordinate.DistanceSquared(to, border[i]);
                if (d < mind)
                {
                    mind = d;
                    ei = i;
                }
            }

            // Picks the shorter way round the border. c1 is the number of points walked directly
            // from bi to ei. A border whose first and last points are equal is a closed ring, so
            // it may also be walked the other way, through the seam. Example: a ring of 10 points,
            // bi = 2, ei = 8: c1 = 7 and 10 - 7 = 3, so the walk goes through the seam. A border
            // that is not closed is always walked directly.
            int c1 = Math.Abs(bi - ei) + 1;
            bool f1 = border[0] == border[border.Count - 1] ? c1 < border.Count - c1 : true;

            if (f1)
            {
                if (bi < ei)
                    for (int i = bi; i <= ei; i++)
                        results.Add(border[i]);
                else
                    for (int i = bi; i >= ei; i--)
                        results.Add(border[i]);
            }
            else
            {
                // Walking through the seam: from bi to the end and on from the start to ei, or,
                // going the other way, down to index 0 and on from the last index down to ei. In
                // the example above (bi = 2, ei = 8) the order is 2, 1, 0, 9, 8.
                if (bi > ei)
                {
                    for (int i = bi; i <= border.Count - 1; i++)
                        results.Add(border[i]);
                    for (int i = 0; i <= ei; i++)
                        results.Add(border[i]);
                }
                else
                {
                    for (int i = bi; i >= 0; i--)
                        results.Add(border[i]);
                    for (int i = border.Count - 1; i >= ei; i--)
                        results.Add(border[i]);
                }
            }

            if (includeFromTo)
                results.Add(to);

            return results;
        }

        /// <summary>
        /// Обрезает карту по заданному объёму объёма
        /// </summary>
        /// <param name="vol">Обрезающий объём</param>
        public void Crop(AirspaceVolume vol)
        {
            VolumeType volType = vol.Type;

            List<AirspaceVolume> vols;
            // With IsOBREREN set, cropping by a ZC volume keeps the RC, LCP, LCP4 and LCP9 volumes.
            // Otherwise every volume whose type includes the cropping volume's type flags is kept.
            if (RunSettings.Settings.IsOBREREN && volType == VolumeType.ZC)
            {
                volType = VolumeType.LCP;
                vols = _volumes.FindAll(v => v.Type == VolumeType.FIR || v.Type == VolumeType.LCP || v.Type == VolumeType.LCP4 || v.Type == VolumeType.LCP9);
            }
            else
                lock (_volumes)
                    vols = _volumes.FindAll(v => v.Type.HasFlag(volType));
                    
            _points.BeginUpdate();
            // A point is kept only if it lies on the outline of the cropping volume or of one of
            // the kept volumes. Points must be removed first, because the airway step below tests
            // membership in _points.
            _points.RemoveAll(p => !vol.HasBorderPoint(p) && !vols.Exists(v => v.HasBorderPoint(p)));
            _points.EndUpdate();

            List<Airway> airways = new List<Airway>(_airways);
            // Removes, in parallel, each airway's points that are no longer on the map. Then any
            // airway left with no points is dropped.
            ParallelManager.For(2, delegate(Airway a) { a.Points.RemoveAll(p => !_points.ContainsByRE(p as MapPoint)); }, airways, "Map.Crop.Airway.Points.RemoveAll");
            airways.RemoveAll(a => { a.BeginUpdate(); bool r = a.Points.Count == 0; a.EndUpdate(); return r; });
            _airways.BeginUpdate();
            // The airway list is swapped inside one Begin/EndUpdate pair, so its listeners are
            // notified once.
            _airways.Clear();
            _airways.AddRange(airways);
            _airways.EndUpdate();

            _volumes.BeginUpdate();
            // The cropping volume itself is always kept, even when its type is not among the kept
            // ones.
            _volumes.RemoveAll(v => v != vol && !vols.Contains(v));
            _volumes.EndUpdate();

            // The crop becomes the control area, and its code is stored in the settings before the
            // cut map is saved to local data.
            ControlArea = vol;
            Utils.Settings.ControlArea = vol.Code;

            SaveMap(Utils.ExtendPathToLocalData("map-cut.dat"));
        }

        #endregion

        #endregion
    }
}

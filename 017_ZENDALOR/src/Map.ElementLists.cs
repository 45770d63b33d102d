using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using BaseCommonLibrary;
using Coordinates;

namespace ZENDALOR
{
	public partial class Map : BaseBeginEndUpdateClass
	{
		#region Список элементов

		/// <summary>
		/// Обработчик для события изменения списка аэронавигационных объектов типа линия.
		/// </summary>
		private void OnAirwaysChanged(object sender, ListEventArgs e)
		{
			// Only one of these casts is non-null. Single-item operations carry an Airway, range
			// operations carry a List<Airway>.
			Airway airway = e.Target as Airway;
			List<Airway> airways = e.Target as List<Airway>;

			// The sorted index is keyed by Code, so it holds one airway per code. Remove by code
			// drops that entry even if another airway with the same code is still in _airways.
			lock (_sortedAirways)
				switch (e.Operation)
				{
					case ListOperation.Add:
					case ListOperation.Insert:
						AddToSortedAirways(airway.Code, airway);
						break;
					case ListOperation.AddRange:
						foreach (Airway a in airways)
							AddToSortedAirways(a.Code, a);
						break;
					case ListOperation.Remove:
						_sortedAirways.Remove(airway.Code);
						break;
					case ListOperation.RemoveRange:
						foreach (Airway a in airways)
							_sortedAirways.Remove(a.Code);
						break;
					case ListOperation.Clearance:
						_sortedAirways.Clear();
						break;
					// On SyncRequired, the index is rebuilt from the whole _airways list under
					// its lock, rather than patched item by item.
					case ListOperation.SyncRequired:
						_sortedAirways.Clear();
						lock (_airways)
							foreach (Airway a in _airways)
								AddToSortedAirways(a.Code, a);
						break;
				}
		}

		/// <summary>
		/// Обработчик для события изменения списков аэронавигационных объектов.
		/// </summary>
		private void OnElementsAfterChanged(object sender, ListEventArgs e)
		{
			_mapChanged = true;
			SynchronizeAllMapElements();
		}

		/// <summary>
		/// Синхронизирует список элементов AllElements.
		/// </summary>
		private void SynchronizeAllMapElements()
		{
			// The combined list is rebuilt from scratch on every change to any source list.
			// BeginUpdate/EndUpdate(true) wrap the Clear and the four AddRange calls so listeners
			// see a single change. Order in _allElements is points, volumes, airways, routes.
			_allElements.BeginUpdate();
			_allElements.Clear();

			lock (_points)
				_allElements.AddRange(_points);
			lock (_volumes)
				_allElements.AddRange(_volumes);
			lock (_airways)
				_allElements.AddRange(_airways);
			lock (_routes)
				_allElements.AddRange(_routes);
			_allElements.EndUpdate(true);
		}

		protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "SelectedVolume")
				UpdateBounds();
		}

		/// <summary>
		/// Получить список точек, через которые проходят аэронавигационные объекты, соединяющие две точки, исключая сами точки.
		/// </summary>
		public SortedList<Airway, List<MapPoint>> GetPointsByAirways(MapPoint begin, MapPoint end, bool addBegin, bool addEnd)
		{
			SortedList<Airway, List<MapPoint>> res = new SortedList<Airway, List<MapPoint>>();

			if (object.ReferenceEquals(null, begin) || object.ReferenceEquals(null, end))
				return res;

			// The airways are copied under the lock so that the per-airway search runs without
			// holding _airways. The capacity is read before the lock and is only a size hint.
			List<Airway> airwaysCopy = new List<Airway>(_airways.Count);
			lock (_airways)
				airwaysCopy.AddRange(_airways);

			for (int i = 0; i < airwaysCopy.Count; i++)
			{
				Airway airway = airwaysCopy[i];
				List<MapPoint> points = GetPointsByAirway(airway, begin, end);
				// More than two points means at least one intermediate point lies between begin
				// and end. A direct two-point hop is not reported even when addBegin and addEnd
				// are set.
				if (!object.ReferenceEquals(null, points) && points.Count > 2)
				{
					if (!addBegin)
						points.RemoveAt(0);
					if (!addEnd)
						points.RemoveAt(points.Count - 1);
					// SortedList throws on a duplicate key. Each airway is visited once here, so
					// keys stay unique.
					res.Add(airway, points);
				}
			}
			return res;
		}

		/// <summary>
		/// Получить список точек, через которые проходят аэронавигационный объект, соединяющие две точки, включая сами точки.
		/// </summary>
		public List<MapPoint> GetPointsByAirway(Airway airway, MapPoint begin, MapPoint end)
		{
			if (object.ReferenceEquals(null, begin) || object.ReferenceEquals(null, end))
				return null;

			int startIndex = Utils.GetIndexByRE(airway.Points, begin);
			int endIndex = Utils.GetIndexByRE(airway.Points, end);

			// An airport that is not on the airway by reference is matched by PointsId instead, so
			// a different instance of the same airport still counts.
			if (startIndex == -1 && begin is Airport)
			{
				MapPoint point = airway.Points.Find(p => ((MapPoint)p).PointsId == ((Airport)begin).PointsId) as MapPoint;
				startIndex = Utils.GetIndexByRE(airway.Points, point);
			}
			if (endIndex == -1 && end is Airport)
			{
				MapPoint point = airway.Points.Find(p => ((MapPoint)p).PointsId == ((Airport)end).PointsId) as MapPoint;
				endIndex = Utils.GetIndexByRE(airway.Points, point);
			}

			if (startIndex == -1 || endIndex == -1)
				return null;

			// The walk goes in either direction along the airway. For example, startIndex 5 and
			// endIndex 2 give points 5, 4, 3, then end. When begin equals end, the result is just
			// [end].
			int step = endIndex > startIndex ? 1 : -1;
			List<MapPoint> res = new List<MapPoint>();

			for (int i = startIndex; i != endIndex; i += step)
				res.Add(airway.Points[i] as MapPoint);
			// The caller's end object is appended, not airway.Points[endIndex]. For an airport
			// matched by PointsId, this returns the caller's instance. Null entries, from
			// non-MapPoint items, are dropped afterwards.
			res.Add(end);
			res.RemoveAll (p => object.ReferenceEquals (null, p));

			return res;
		}

		/// <summary>
		/// Пересчёт объемов BorderSpaces.
		/// </summary>
		public void RecalcStateBorderSpace(Action callbackOnComplete)
		{
			BackgroundWorker bw = new BackgroundWorker();
			bw.DoWork += 
				(s, e) => 
				{
					List<AirspaceVolume> newVolumes = new List<AirspaceVolume>();
					try {
						// The work runs on a background thread against Map.Current, not
						// necessarily this instance. Any exception is only logged, and the
						// callback still runs.
						newVolumes.AddRange(Current.CalculateStateBorderSpaceVolumes());
						//Если объемов нет, то пересчёт и установку списка объемов нужно производить, иначе состояние объемов не будет правильно изменяться. 
						_acSpacesVolumes.BeginUpdate();
						// The old border volumes are taken out of _acSpacesVolumes before the new
						// ones are added, so the AC list does not collect stale copies across
						// repeated recalculations.
						if (!object.ReferenceEquals(null, _borderSpacesVolumes) && _borderSpacesVolumes.Count > 0)
							_borderSpacesVolumes.ForEach(v => _acSpacesVolumes.Remove(v));
						_borderSpacesVolumes.Clear();
						_borderSpacesVolumes.AddRange(newVolumes);
						_acSpacesVolumes.AddRange(newVolumes);
						_acSpacesVolumes.EndUpdate();
					}
					catch (Exception ex) {
						Utils.Log.Add(ex);
					}
					// The callback travels as the worker argument and comes back as Result.
					// RunWorkerCompleted then invokes it on the thread that started the worker
					// when that thread has a synchronization context.
					e.Result = e.Argument;
				};
			bw.RunWorkerCompleted +=
				(s, e) => 
				{
					try {
						Action callback = e.Result as Action;
						if (!object.ReferenceEquals(null, callback))
							callback.Invoke();
					}
					catch (Exception ex) {
						Utils.Log.Add(ex);
					}
				};
			bw.RunWorkerAsync(callbackOnComplete);
		}

		/// <summary>
		/// Пересчет ACG объемов.
		/// </summary>
		public void RecalcACGSpace(Action callbackOnComplete)
		{
			BackgroundWorker bw = new BackgroundWorker();
			bw.DoWork +=
				(s, e) => 
				{
					List<AirspaceVolume> newVolumes = new List<AirspaceVolume>();
					try {
						newVolumes.AddRange(Current.CalculateACSpacesVolumes());
						//Если объемов нет, то пересчёт и установку списка объемов нужно производить, иначе состояние объемов не будет правильно изменяться. 
						_acSpacesVolumes.BeginUpdate();
						// The list is rebuilt: the new AC volumes, then the border-space volumes.
						_acSpacesVolumes.Clear();
						_acSpacesVolumes.AddRange(newVolumes);
						_acSpacesVolumes.AddRange(_borderSpacesVolumes);
						_acSpacesVolumes.EndUpdate();
					}
					catch (Exception ex) {
						Utils.Log.Add(ex);
					}
					e.Result = e.Argument;
				};
			bw.RunWorkerCompleted +=
				(s, e) => 
				{
					try {
						Action callback = e.Result as Action;
						if (!object.ReferenceEquals(null, callback))
							callback.Invoke();
					}
					catch (Exception ex) {
						Utils.Log.Add(ex);
					}
				};
			bw.RunWorkerAsync(callbackOnComplete);
		}

		public static void ProcessGisObjects(GisMap gisMap)
		{
			try
			{
				#region Задание координат для гис-объектов

				// GisMapObject keeps no separate X/Y: its List already holds lon, lat pairs (the GIS
				// map is saved after ChangeXYInGisMapObjectToLatLon, and GisMap.Add reads them as
				// geographic), so there is nothing to convert here.

				#endregion

				#region Определение Quarters

				int quarterCnt = 0;
				int i;
				// This repeats until a full pass removes nothing. In each pass, a quarter removes
				// at most one settlement with the same caption. Two settlements sharing a
				// quarter's caption therefore need two passes. Any exception in this method is
				// swallowed.
				do
				{
					List <GisMapObject> settlements = gisMap.Objects.FindAll(o => o.Type == GisMapObjectType.Settlement);
					List <GisMapObject> quarters = gisMap.Objects.FindAll(o => o.Type == GisMapObjectType.Quarter);
					i = 0;

					foreach (GisMapObject q in quarters)
					{
						string caption = q.GetCaption(); 
						for (int j = 0; j < settlements.Count; j++)
						{
							if (caption == settlements[j].GetCaption()) // наименования совпадают
							{
								i++;
								// The caption is cleared before removal. Remove then runs on the
								// object itself, so a second settlement with the same caption is
								// not removed in its place.
								settlements[j].SetCaption(null);
								gisMap.Objects.Remove(settlements[j]);
								settlements.RemoveAt(j);
								break;
							}
						}
					}
					quarterCnt += i;
				} while (i != 0);
				#endregion
			}
			catch
			{
			}
		}

		/// <summary>
		/// Поиск элементов по идентификатору объекта.
		/// </summary>
		public AirspaceElement FindByObjectId(long objectId, bool searchInPoints = true, bool searchInAirways = true, bool searchInVolumes = true, bool searchInRoutes = true)
		{
			AirspaceElement item = null;

			try
			{
				// _allElements only mirrors points, volumes, airways and routes. The remaining
				// lists and nested parts, points and child volumes are searched only when the
				// matching flag is set. The first match wins, and a match in _allElements is
				// returned regardless of the flags.
				if (!object.ReferenceEquals(null, _allElements))
					item = _allElements.Find(p => p.ObjectId == objectId);

				if (searchInPoints)
				{
					if (object.ReferenceEquals(null, item) && !object.ReferenceEquals(null, _points))
						item = _points.Find(p => p.ObjectId == objectId);
					if (object.ReferenceEquals(null, item) && !object.ReferenceEquals(null, _additionalPoints))
						item = _additionalPoints.Find(p => p.ObjectId == objectId);
					if (object.ReferenceEquals(null, item) && !object.ReferenceEquals(null, _tempPoints))
						item = _tempPoints.Find(p => p.ObjectId == objectId);
					if (object.ReferenceEquals(null, item) && !object.ReferenceEquals(null, _ports))
						item = _ports.Find(p => p.ObjectId == objectId);
				}

				if (searchInAirways)
				{
					if (object.ReferenceEquals(null, item) && !object.ReferenceEquals(null, _airways))
						item = SearchByObjectIdInAirways(objectId, _airways.List);
					if (object.ReferenceEquals(null, item) && !object.ReferenceEquals(null, _sidstar))
						item = SearchByObjectIdInAirways(objectId, _sidstar.List);
				}

				if (searchInRoutes)
				{
					if (object.ReferenceEquals(null, item) && !object.ReferenceEquals(null, _routes))
						item = SearchByObjectIdInRoutes(objectId, _routes.List);
				}

				if (searchInVolumes)
				{
					if (object.ReferenceEquals(null, item) && !object.ReferenceEquals(null, _volumes))
						item = SearchByObjectIdInVolumes(objectId, _volumes.List);
					if (object.ReferenceEquals(null, item) && !object.ReferenceEquals(null, _acSpacesVolumes))
						item = SearchByObjectIdInVolumes(objectId, _acSpacesVolumes.List);
					if (object.ReferenceEquals(null, item) && !object.ReferenceEquals(null, _borderSpacesVolumes))
						item = SearchByObjectIdInVolumes(objectId, _borderSpacesVolumes.List);
				}
			}
			catch (Exception e)
			{
				Utils.LogErrorOnce("Map.FindByObjectId", e, "");
			}

			return item;
		}

		public static AirspaceElement SearchByObjectIdInAirways(long objectId, List<Airway> list)
		{
			AirspaceElement item = null;

			if (object.ReferenceEquals(null, item) && !object.ReferenceEquals(null, list))
				item = list.Find(p => p.ObjectId == objectId);

			// This fallback reads list.Count even when list is null, so a null list reaches the
			// catch in FindByObjectId.
			if (object.ReferenceEquals(null, item))
				for (int i = 0; i < list.Count; i++)
				{
					Airway airway = list[i];
					if (!object.ReferenceEquals(null, airway))
					{
						// Parts are checked before Points within each airway, and the first airway
						// with any match stops the search.
						item = airway.Parts.Find(p => p.ObjectId == objectId);
						if (object.ReferenceEquals(null, item))
							item = airway.Points.Find(p => (p as AirspaceElement).ObjectId == objectId);
					}
					if (!object.ReferenceEquals(null, item))
						break;
				}
			return item;
		}

		public static AirspaceElement SearchByObjectIdInRoutes(long objectId, List<FlightRoute> list)
		{
			AirspaceElement item = null;

			if (object.ReferenceEquals(null, item) && !object.ReferenceEquals(null, list))
				item = list.Find(p => p.ObjectId == objectId);

			if (object.ReferenceEquals(null, item))
				for (int i = 0; i < list.Count; i++)
				{
					FlightRoute route = list[i];
					if (!object.ReferenceEquals(null, route))
					{
						item = route.Points.Find(p => (p as AirspaceElement).ObjectId == objectId);
					}
					if (!object.ReferenceEquals(null, item))
						break;
				}
			return item;
		}

		public static AirspaceElement SearchByObjectIdInVolumes(long objectId, List<AirspaceVolume> list)
		{
			AirspaceElement item = null;

			if (object.ReferenceEquals(null, item) && !object.ReferenceEquals(null, list))
				item = list.Find(p => p.ObjectId == objectId);

			if (object.ReferenceEquals(null, item))
				for (int i = 0; i < list.Count; i++)
				{
					AirspaceVolume volume = list[i];
					if (!object.ReferenceEquals(null, volume))
						item = SearchByObjectIdInVolumes(objectId, volume.Children.List);
					if (!object.ReferenceEquals(null, item))
						break;
				}
			return item;
		}

		/// <summary>
		/// Ищет объект в карте. Если объект не найден, то добавляет в дополнительный список (AdditionalPoints или Volumes).
		/// </summary>
		public static bool SearchInMapAndAddToAdditionalListsIfRequared (AirspaceElement obj)
		{
			// A point missing from the map is added to AdditionalPoints so it can still be shown
			// when selected. For points, the result is always true. Volumes are only checked
			// against Volumes and never added.
			if (obj is MapPoint)
			{
				if ((!Current.Points.ContainsByRE(obj)) && (!Current.AdditionalPoints.ContainsByRE(obj as MapPoint)))
					Current.AdditionalPoints.Add (obj as MapPoint);
				return true;
			}
			if (obj is AirspaceVolume)
			{
				return Current.Volumes.ContainsByRE(obj);
			}
			return Current.ContainsByRE(obj);
		}

		public bool ContainsByRE(AirspaceElement airspaceElement)
		{
			return _allElements.ContainsByRE(airspaceElement);
		}

		public void AddGisCaptionPlace(long objectId, Dictionary<string, object> additions)
		{
			Utils.SetCheck("Map");
			_gisCaptionPlaces.Add (new GisCaptionPlace
			{
				ObjectId = objectId,
				Dictionary = additions,
			});
		}
		#endregion
	}
}

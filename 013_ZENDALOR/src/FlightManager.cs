/*
 * Holds the shared flight state as static event-raising lists: flights, RPL flights, selected
 * flights, not-accepted flights and conflicts, which other code binds to. A telegram enters
 * through HandleFlightTelegram. MakeInfos turns it into FlightInfo records, ExtractPoints gathers
 * unknown points into the map's temporary points, and ProcessInfos/ProcessInfo either find the
 * flight with FindFlight or create one, then rebuild it through UpdateFlight. RPL files take their
 * own parallel path: ParseRplFile, then ConvertRPLFileToRPLFlight, then UpdateFlight. UpdateFlight
 * builds route, profile and timing, then runs CheckFlight, which adds warnings and recomputes zone
 * intersections. The static constructor wires flight, volume and map events, so volume changes
 * keep intersections and zone conflicts in step, and UpdateConflicts reconciles the conflict list
 * when called.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BaseCommonLibrary;
using ZENDALOR.RPLFileParse;
using ZENDALOR.NHibernateModel;
using static ZENDALOR.RPLFileParse.RPLStdTypes;

namespace ZENDALOR
{
    /// <summary>
    /// Every list and setting below is static and shared by all callers. The static constructor
    /// attaches the handlers before any member is used.
    /// </summary>
    public static class FlightManager
    {
		/// <summary>
		/// The map whose Volumes list is currently subscribed to. SetMap moves the subscription
		/// when the manager loads a map.
		/// </summary>
		private static Map _map;

		public static event EventHandler MapModificatonRequest;
		/// <summary>
		/// The point list itself is passed as the event sender with empty args, so handlers must
		/// cast sender to List&lt;MapPoint&gt;. Nothing is raised when there are no subscribers or
		/// the list is empty.
		/// </summary>
		private static void RaiseMapModificatonRequest(List<MapPoint> tempPoints)
		{
			if (MapModificatonRequest != null && tempPoints.Count > 0)
				MapModificatonRequest(tempPoints, EventArgs.Empty);
		}

		/// <summary>
		/// Main list of flights. Its AfterChanged handler prunes SelectedFlights. FindFlight,
		/// UpdateConflicts and the search methods scan it, and new flights are added to it under a
		/// lock on the list.
		/// </summary>
		private static EventedList<Flight> _flights = new EventedList<Flight>();
		public static EventedList<Flight> Flights
		{
			get { return _flights; }
		}

		/// <summary>
		/// Repetitive flights loaded from RPL files or built from RPL infos. The parallel writers
		/// lock on it before adding.
		/// </summary>
		private static EventedList<RPLFlight> _RPLFlights = new EventedList<RPLFlight>();
		public static EventedList<RPLFlight> RPLFlights
		{
			get { return _RPLFlights; }
		}

		private static EventedList<Flight> _selectedFlights = new EventedList<Flight>();
		public static EventedList<Flight> SelectedFlights
		{
			get { return _selectedFlights; }
		}

		/// <summary>
		/// Flights that TelegramManager would not accept, or whose route failed while
		/// AllowFlightWoRoute was off. ProcessInfo removes an equal entry before adding, so a
		/// flight appears here once.
		/// </summary>
		private static EventedList<Flight> _notAcceptedFlights = new EventedList<Flight>();
		public static EventedList<Flight> NotAcceptedFlights
		{
			get { return _notAcceptedFlights; }
		}

		private static EventedList<Flight> _workedOutFlights = new EventedList<Flight>();

		private static EventedList<FlightInfo> _invalidFlights = new EventedList<FlightInfo>();
		public static EventedList<FlightInfo> InvalidFlights
		{
			get { return _invalidFlights; }
		}

		/// <summary>
		/// Current flight-to-flight and flight-to-zone conflicts. UpdateConflicts locks this list
		/// and changes it by difference, so existing conflict objects stay in place while they are
		/// still valid.
		/// </summary>
		private static EventedList<Conflict> _conflicts = new EventedList<Conflict>();
		public static EventedList<Conflict> Conflicts
		{
			get { return _conflicts; }
		}

		/// <summary>
		/// Volume types used for zone intersections when no explicit list is passed. The per-volume
		/// update ignores a volume whose type is missing here. The list starts empty.
		/// </summary>
		public static List<VolumeType> VolumeTypesToIntersectWith = new List<VolumeType>();
		/// <summary>
		/// Telegram types that carry a full plan. ExtractPoints reads points only from these, and
		/// ProcessInfo checks a repeated plan of these types against the flight's sources.
		/// </summary>
		public static List<TelegramType> TelegramsWithPlan = new List<TelegramType> { TelegramType.FPL, TelegramType.PLN, TelegramType.PLP, TelegramType.PLR, TelegramType.PLS, TelegramType.PPL, TelegramType.RPL, TelegramType.UTP };
		public static TimeSpan VectorLength = TimeSpan.FromMinutes(0);

		/// <summary>
		/// Maps a point field of a telegram to the field that gives its real location: the DEP or
		/// DEST item of field 18, or a PAP item. ExtractPoints fills it and skips route fields
		/// already mapped. An entry for the same key object is removed before it is added again, so
		/// Add does not throw on a repeat.
		/// </summary>
		public static Dictionary<Field, Field> _referecedPoints = new Dictionary<Field, Field>();

		/// <summary>
		/// Handlers are attached first and then the map is set. The MapLoaded subscription
		/// re-points the volume handler whenever the manager loads another map.
		/// </summary>
		static FlightManager()
		{
			Flight.FlightChanged += OnFlightChanged;
			AirspaceVolume.VolumeChanged += OnAirspaceVolumeChanged;

			_flights.Changed += OnFlightsChanged;
			// After each change to Flights, selections whose flight is no longer in the list are
			// dropped, matched with ContainsByRE. The index advances only when nothing was
			// removed, because RemoveAt shifts the next item into slot i.
			_flights.AfterChanged += delegate
			{
				// BeginUpdate and EndUpdate bracket the removals as one update of SelectedFlights.
				// An exception is logged and the update is still closed.
				_selectedFlights.BeginUpdate();
				{
					try
					{
						for (int i = 0; i < _selectedFlights.Count; )
							if (!_flights.ContainsByRE(_selectedFlights[i]))
								_selectedFlights.RemoveAt(i);
							else i++;
					}
					catch (Exception exc) { Utils.Log.Add(exc); }
				}
				_selectedFlights.EndUpdate();
			};

			LoadCash();
			SetMap(Manager.Map);
			Manager.MapLoaded += (s, e) => SetMap(Manager.Map);
		}

		/// <summary>
		/// The old map's handler is detached before the new one is attached, so a reload does not
		/// leave two handlers. A null map leaves the class unsubscribed.
		/// </summary>
		private static void SetMap(Map map)
		{
			if (_map != null)
				_map.Volumes.AfterChanged -= OnVolumesAfterChanged;
			_map = map;
			if (_map != null)
				_map.Volumes.AfterChanged += OnVolumesAfterChanged;
		}

		private static void OnFlightChanged(object sender, FlightChangedArgs e)
		{}

		#region Update reporting state
		/// <summary>
		/// Recomputes the reporting state of each flight against the given time. The overload
		/// catches and logs its own exceptions, so one bad flight does not stop the loop.
		/// </summary>
		public static void UpdateReportStates(DateTime time)
		{
			foreach (Flight flight in _flights)
				UpdateReportStates(time, flight);
		}

		public static void UpdateReportStates(DateTime time, Flight flight)
		{
			try
			{
				// A flight without plan points keeps its current reporting state.
				if (flight.FlightPlan.Points.Count == 0)
					return;
				// A cancelled flight is not reported late.
				if (flight.TelegramState == FlightTelegramState.Canceled)
				{
					flight.ReportState = FlightReportingState.Ok;
					return;
				}

				// With no reporting point left, or more than one minute past the last point's
				// accurate time, the flight is Ok.
				FlightPoint point = flight.FlightPlan.GetNextReportingPoint();
				if (point == null || time > flight.FlightPlan.Last.AccurateTime + TimeSpan.FromMinutes(1))
					flight.ReportState = FlightReportingState.Ok;
				else
				{
					// At a landing or work point with no actual arrival, the expected arrival is
					// awaited; elsewhere the expected departure from the point is awaited. The
					// earlier of this time and the flight's ReportTime is used. A MinValue from
					// either side means there is no deadline, so the state is Ok.
					DateTime reportingTime = point.IsLandOrWorkPoint && point.TimeActual == DateTime.MinValue ? point.Time : point.OffTime;
					reportingTime = Utils.Min(reportingTime, flight.ReportTime);
					// Example: the report is due at 10:00 and AlarmTime is 5 minutes. At 10:03 the
					// state is Warning and at 10:06 it is Alarmed. This holds only when FLI is
					// required, or the point is a landing/work point and PAP departure/arrival
					// reports are required, or it is the first or last point and departure/arrival
					// reports are required; otherwise the state is Ok.
					if (reportingTime > time || reportingTime == DateTime.MinValue)
						flight.ReportState = FlightReportingState.Ok;
					else
						if (RunSettings.Settings.RequireFli ||
							(point.IsLandOrWorkPoint && RunSettings.Settings.RequirePapDepArr) ||
							((point == flight.FlightPlan.First || point == flight.FlightPlan.Last) && RunSettings.Settings.RequireDepArr))
						{
							if (reportingTime + TimeSpan.FromMinutes(Utils.Settings.UserSettings.AlarmTime) < time)
								flight.ReportState = FlightReportingState.Alarmed;
							else flight.ReportState = FlightReportingState.Warning;
						}
						else flight.ReportState = FlightReportingState.Ok;
				}
				// Outside playback, a flight that is Ok and whose last point passed more than a
				// minute ago is marked Executed.
				if (!Manager.PlayingMode && flight.ReportState == FlightReportingState.Ok && flight.FlightPlan.Last.AccurateTime + TimeSpan.FromMinutes(1) < time && flight.ExecuteState != FlightExecuteState.Executed)
					flight.ExecuteState = FlightExecuteState.Executed;
			}
			catch (Exception exc) { Utils.Log.Add(exc); }
		}
		#endregion

		/// <summary>
		/// Selection is tested with the same GetIndexByRE matcher used elsewhere in this class, not
		/// with list equality.
		/// </summary>
		public static bool IsFlightSelected(Flight flight)
		{
			return Utils.GetIndexByRE(_selectedFlights, flight) != -1;
		}

		/// <summary>
		/// The important-flight sound plays when Target is a single Flight with IsLiteral set,
		/// whatever the operation. For range operations Target is a list, so no sound plays.
		/// </summary>
		private static void OnFlightsChanged(object sender, ListEventArgs e)
		{
			if (e.Target is Flight && (e.Target as Flight).IsLiteral)
				Manager.PlaySound(SoundNotificationEventType.ImportantFlight);

			Flight flight = e.Target as Flight;
			List<Flight> flightList = e.Target as List<Flight>;

			switch (e.Operation)
			{
				case ListOperation.Add:
				case ListOperation.AddRange:
					break;
				case ListOperation.Remove:
				case ListOperation.RemoveRange:
				case ListOperation.Clearance:
					break;

				case ListOperation.SyncRequired:
					break;
			}

		}

		/// <summary>
		/// Keeps zone data in step with the map's volume list. Each added volume is intersected
		/// with every flight. A removed volume is dropped from each flight's ZoneIntersects and
		/// from the zone conflicts that reference it. Range operations carry a
		/// List&lt;AirspaceVolume&gt; in Target.
		/// </summary>
		private static void OnVolumesAfterChanged(object sender, ListEventArgs e)
		{
			if (e.Operation == ListOperation.Add)
				UpdateZoneIntersects(e.Target as AirspaceVolume, false);

			if (e.Operation == ListOperation.AddRange)
				foreach (AirspaceVolume v in e.Target as List<AirspaceVolume>)
					UpdateZoneIntersects(v, false);

			if (e.Operation == ListOperation.Remove)
			{
				AirspaceVolume vol = e.Target as AirspaceVolume;
				foreach (Flight flight in Flights)
					if (flight.ZoneIntersects.ContainsKey(vol))
						flight.ZoneIntersects.Remove(vol);
				// Conflicts are matched to the volume by reference, so conflicts on a different
				// but equal volume stay.
				Conflicts.RemoveAll(c => c is ZoneConflict && object.ReferenceEquals((c as ZoneConflict).ConflictZone, vol));
			}

			if (e.Operation == ListOperation.RemoveRange)
			{
				List<AirspaceVolume> list = e.Target as List<AirspaceVolume>;
				foreach (AirspaceVolume vol in list)
				{
					foreach (Flight flight in Flights)
						if (flight.ZoneIntersects.ContainsKey(vol))
							flight.ZoneIntersects.Remove(vol);
					Conflicts.RemoveAll(c => c is ZoneConflict && object.ReferenceEquals((c as ZoneConflict).ConflictZone, vol));
				}
			}
		}

		/// <summary>
		/// A changed volume gets its intersections recomputed for all flights, without inserting
		/// anything into their plans.
		/// </summary>
		private static void OnAirspaceVolumeChanged(object sender, VolumeChangedEventArgs e)
		{
			var vol = e.Volume;
			UpdateZoneIntersects(vol, false);
		}

		/// <summary>
		/// Builds the new conflict set in a working copy cs, then applies only the difference to
		/// Conflicts. Both flights of a pair must be Departured and flying now. A pair closer than
		/// ConflictInterval becomes or refreshes a FlightConflict. Conflicting zone intersections,
		/// for zones still on the map, become or update ZoneConflicts.
		/// </summary>
		public static void UpdateConflicts()
		{
			try
			{
				lock (Conflicts)
				{
					// Starting from a copy of the current conflicts lets existing conflicts
					// survive unless the filter below drops them.
					List<Conflict> cs = new List<Conflict>(Conflicts);
					for (int i = 0; i < _flights.Count; i++)
					{
						Flight flight = _flights[i];
						if (flight.ExecuteState == FlightExecuteState.Departured &&
							flight.FliesNow(Manager.CurrentUTCTime))
						{
							// Each pair is tested once because j starts after i. Example: with
							// four flying flights the pairs (0,1), (0,2), (0,3), (1,2), (1,3) and
							// (2,3) are measured, six distances in all.
							for (int j = i + 1; j < _flights.Count; j++)
							{
								Flight vFlight = _flights[j];
								if (vFlight.ExecuteState == FlightExecuteState.Departured &&
									vFlight.FliesNow(Manager.CurrentUTCTime))
								{
									try
									{
										double cv = Coordinate.DistanceBetween(flight.CurrentPosition, vFlight.CurrentPosition);

										if (cv < Utils.Settings.UserSettings.ConflictInterval)
											AddConflict(cs, flight, vFlight, null, cv);

									} catch (Exception exc) { Utils.Log.Add(exc); }
								}
							}

							// Collects this flight's conflicting zone intersections, keeping only
							// zones still in the current map's volumes.
							List<ZoneIntersect> zis = new List<ZoneIntersect>();
							foreach (List<ZoneIntersect> zil in flight.ZoneIntersects.Values)
								foreach (ZoneIntersect zi in zil)
									if (zi.IsConflict() && Manager.Map.Volumes.ContainsByRE(zi.Zone))
										zis.Add(zi);
							
							if (zis.Count > 0)
							{
								List<Conflict> conf_temp = new List<Conflict>();
								foreach (ZoneIntersect zi in zis)
								{
									// An existing conflict for the same flight and zone is updated
									// with the new conflict moment instead of being duplicated.
									// conf_temp catches a second intersection of the same zone
									// within this pass, so that intersection updates the first
									// conflict.
									ZoneConflict zc = Conflicts.Find(c => c is ZoneConflict && (c as ZoneConflict).HasParticipants(zi.Entrance.Flight, zi.Zone)) as ZoneConflict;
									if (zc == null)
										zc = conf_temp.Find(c => c is ZoneConflict && (c as ZoneConflict).HasParticipants(zi.Entrance.Flight, zi.Zone)) as ZoneConflict;

									if (zc == null)
										conf_temp.Add(new ZoneConflict(zi));
									else
									{
										FlightMoment conflictMoment = zi.GetConflictMoment();
										zc.Update(conflictMoment);
									}
								}
								cs.AddRange(conf_temp);
							}
						}
					}
					// Drops conflicts whose flight has left Flights, and flight pairs whose second
					// flight is gone or is now farther apart than ConflictInterval. Also drops
					// zone conflicts whose flight no longer has a conflicting intersection with
					// that zone, whose exit time has passed, or whose flight is Executed. A pair
					// exactly at the interval is not created above but is kept here if it already
					// exists.
					cs.RemoveAll(delegate(Conflict c)
					{
						if (!_flights.ContainsByRE(c.Flight))
							return true;
						if (c is FlightConflict)
						{
							var fc = c as FlightConflict;
							if (!_flights.ContainsByRE(fc.Flight2))
								return true;
							double cv = Coordinate.DistanceBetween(fc.Flight.CurrentPosition, fc.Flight2.CurrentPosition);
							if (cv > Utils.Settings.UserSettings.ConflictInterval)
								return true;
						}
						if (c is ZoneConflict)
						{
							var zc = c as ZoneConflict;
							ZoneIntersect zi = null;
							if (c.Flight.ZoneIntersects.ContainsKey((AirspaceVolume)zc.ConflictZone))
								zi = c.Flight.ZoneIntersects[(AirspaceVolume)zc.ConflictZone].Find(zii => zii.IsConflict());
							return zi == null || zi.Exit.Time < Manager.CurrentUTCTime || c.Flight.ExecuteState == FlightExecuteState.Executed;
						}
						return false;
					});

					// The conflicts to remove and to add are collected first and applied
					// afterwards, so Conflicts is not changed while it is being scanned, and
					// conflicts present in both sets keep their object.
					List<Conflict> conflictsToRemove = new List<Conflict>();
					for (int i = 0; i < _conflicts.Count; i++)
						if (!cs.ContainsByRE(_conflicts[i]))
							conflictsToRemove.Add(_conflicts[i]);

					List<Conflict> conflictsToAdd = new List<Conflict>();
					for (int i = 0; i < cs.Count; i++)
						if (!_conflicts.ContainsByRE(cs[i]))
							conflictsToAdd.Add(cs[i]);

					for (int i = 0; i < conflictsToRemove.Count; i++)
						_conflicts.Remove(conflictsToRemove[i]);
					for (int i = 0; i < conflictsToAdd.Count; i++)
						_conflicts.Add(conflictsToAdd[i]);
				}

				// Each flight's Conflicted flag is set from whether any remaining conflict names
				// it. This runs outside the lock.
				foreach (var flight in _flights)
					flight.Conflicted = _conflicts.Find(c => c.HasFlight(flight)) != null;
			}
			catch (Exception exc)
			{
				Utils.Log.Add("Ошибка в UpdateConflicts() при обновлении конфликтов.", exc);
			}
		}

		/// <summary>
		/// Without a given point, the conflict is placed at the midpoint of the two current
		/// positions by averaging X and Y. Example: (10, 20) and (14, 26) give (12, 23). An
		/// existing FlightConflict for the pair is looked up in the live list and updated in place
		/// between BeginUpdate and EndUpdate. Otherwise a new conflict, timed now, is added to the
		/// working list the caller passed.
		/// </summary>
		private static void AddConflict(List<Conflict> conflicts,
			Flight one, Flight two, Coordinate point, double distance)
		{
			if (point == null)
			{
				Coordinate one_p = one.CurrentPosition.Point, two_p = two.CurrentPosition.Point;
				point = new Coordinate((one_p.X + two_p.X) / 2, (one_p.Y + two_p.Y) / 2);
			}

			FlightConflict lc = _conflicts.Find(c => c is FlightConflict && (c as FlightConflict).HasFlights(one, two)) as FlightConflict;
			if (lc == null)
			{
				lc = new FlightConflict(one, two, point, distance);

				DateTime time = Manager.CurrentUTCTime;
				if (lc.Time != time)
					lc.Time = time;

				conflicts.Add(lc);
			}
			else
			{
				lc.BeginUpdate();

				if (lc.Point != point)
					lc.Point = point;

				if (lc.Distance != distance)
					lc.Distance = distance;

				DateTime time = Manager.CurrentUTCTime;
				if (lc.Time != time)
					lc.Time = time;
				lc.EndUpdate();
			}
		}

		/// <summary>
		/// Cache keyed by the CRC from GetRouteAndVolumeHash2D. SaveCache writes it to
		/// intersects.dat in the local data folder.
		/// </summary>
		private static Hashtable _routeAndVolumeIntersectCache2D = new Hashtable();

		/// <summary>
		/// Находит план рейса по номеру и точке вылета.
		/// </summary>
		/// <param name="info">Информация о рейсе.</param>
		/// <returns>Найденный план.</returns>
		public static List<Flight> FindFlight(FlightInfo info)
		{
            var res = new List<Flight>();
            Flight flight = null;
            // Without a telegram, the info is matched by Id alone, using info.Key.
            if (info.Telegram == null)
            {
				flight = _flights.Find(f => f.Id == info.Key);
				if (flight != null)
					res.Add(flight);
				return res;
            } 
            
            // CHG matches number and both airports exactly. ULS, CNL, DLA, ARR and DEP match
            // number, departure airport (any airport when the info's airport is a point reference)
            // and a departure time within 4 hours. Other types match number and either Id, or
            // airport plus an entry time within 6 hours. Example: a DEP for 12:00 matches a flight
            // departing 09:30 (2.5 h apart) but not one departing 07:30 (4.5 h apart).
            if (info.TelegramType == TelegramType.CHG)
                flight = _flights.Find(f => f.Number == info.FlightNumber && f.DepartureAirport == info.DepartureAirport &&f.ArrivialAirport == info.ArrivialAirport);
            else if (info.TelegramType == TelegramType.ULS || info.TelegramType == TelegramType.CNL || info.TelegramType == TelegramType.DLA || 
                info.TelegramType == TelegramType.ARR || info.TelegramType == TelegramType.DEP)
                flight = _flights.Find(f => f.Number == info.FlightNumber && 
                                            (f.DepartureAirport == info.DepartureAirport || FlightPlan.IsPointReference(info.DepartureAirport)) && 
                                            Math.Abs((f.DepartureTime - info.GetDepartureTime()).TotalHours) < 4);
            else
                flight = _flights.Find(f => f.Number == info.FlightNumber && (f.Id == info.Key ||
                                            (f.DepartureAirport == info.DepartureAirport || FlightPlan.IsPointReference(info.DepartureAirport)) &&
                                            f.TimeIn != null && Math.Abs((f.TimeIn.Value - info.GetTimeIn()).TotalHours) < 6));

			// A cancelled match is returned only when this telegram is already one of its sources.
			// Otherwise nothing is returned, and ProcessInfo then treats the info as a new plan.
			if (flight != null && flight.TelegramState == FlightTelegramState.Canceled)
			{
				if (info.Telegram != null && flight.HasSource(info.Telegram))
					res.Add(flight);
				return res;
			}

			// An RPL info with no live flight falls back to the RPL list, matched by number and
			// departure airport.
			if (flight == null && info.IsRPL)
                flight = _RPLFlights.Find(f => f.Number == info.FlightNumber && f.DepartureAirport == info.DepartureAirport);
            if (flight != null)
                res.Add(flight);
            return res;
        }

        /// <summary>
        /// Collects flights from Flights and then from NotAcceptedFlights that list this telegram
        /// among their sources. A null telegram gives an empty list.
        /// </summary>
        public static List<Flight> FindFlights(Telegram telegram)
        {
            if (telegram == null)
                return new List<Flight>();
			var res = _flights.FindAll(f => f.Sources.ContainsByRE(telegram));
            res.AddRange(NotAcceptedFlights.FindAll(f => f.Sources.ContainsByRE(telegram)));
            return res;
        }

	    /// <summary>
	    /// Parses the telegram into infos, which also adds parse diagnostics to the telegram, and
	    /// runs FindFlight on each info. A flight matched by several infos appears once per info.
	    /// </summary>
	    public static List<Flight> GetFlightsByTelegram(Telegram t)
	    {
            var infos = MakeInfos(t);
            var result = new List<Flight>();
            foreach (FlightInfo inf in infos)
                result.AddRange(FindFlight(inf));
           
            return result;
	    }

		/// <summary>
		/// Returns non-cancelled flights with a plan whose span, from the first to the last point
		/// time, overlaps the given period.
		/// </summary>
		public static List<Flight> GetFlights(DateTime time, DateTime dateEnd)
		{
			return _flights.FindAll(f => f.TelegramState != FlightTelegramState.Canceled && 
				f.FlightPlan.Points.Count > 0 && Utils.IsLengthIntersect(f.FlightPlan.First.Time, f.FlightPlan.Last.Time, time, dateEnd));
		}

		/// <summary>
		/// Each filled criterion of sfi narrows the test, and result stays null until a criterion
		/// is set, so a search with no criteria finds nothing. Text fields compare ignoring case.
		/// Example: with Number and RegNumber both set, a flight matches only when both are equal.
		/// </summary>
		public static bool HasFlights(SearchFlightInfo sfi)
		{
			List<Flight> flightsList;
			try
			{
				// A snapshot copy is scanned. If making the copy throws, the answer is false.
				flightsList=new List<Flight>(_flights);
			}
			catch
			{
				return false;
			}
			for (int i = 0; i < flightsList.Count; i++)
			{
				Flight flight = flightsList[i];
				bool? result = null;
				if (!string.IsNullOrEmpty(sfi.Number))
				{
					if (result == null) result = true;
					result &= string.Compare(sfi.Number, flight.Number, true) == 0;
				}
				if (sfi.FlightDate != null)
				{
					if (result == null) result = true;
					result &= sfi.FlightDate.Value == flight.DepartureTime;
				}
				if (sfi.AircraftType != null)
				{
					if (result == null) result = true;
					result &= sfi.AircraftType == flight.AircraftType.Code;
				}
				if (!string.IsNullOrEmpty(sfi.ArrivialAirport))
				{
					if (result == null) result = true;
					result &= string.Compare(sfi.ArrivialAirport, flight.ArrivialAirport, true) == 0;
				}
				if (!string.IsNullOrEmpty(sfi.DepartureAirport))
				{
					if (result == null) result = true;
					result &= string.Compare(sfi.DepartureAirport, flight.DepartureAirport, true) == 0;
				}
				if (sfi.PointIn != null)
				{
					if (result == null) result = true;
					result &= sfi.PointIn == flight.FlightPlan.First.Point.Code;
				}
				if (sfi.PointOut != null)
				{
					if (result == null) result = true;
					result &= sfi.PointOut == flight.FlightPlan.Last.Point.Code;
				}
				if (!string.IsNullOrEmpty(sfi.RegNumber))
				{
					if (result == null) result = true;
					result &= string.Compare(sfi.RegNumber, flight.RegNumber, true) == 0;
				}
				if (result != null && result == true) return true;
			}
			return false;
		}

		/// <summary>
		/// Null volumeTypes means VolumeTypesToIntersectWith. Candidate volumes come from
		/// GetVolumes and are intersected in parallel; CalcVolumeIntersects hands each result to
		/// the flight. With modifyPlan, the intersections are then inserted into the plan.
		/// </summary>
		public static void UpdateZoneIntersects(Flight flight, IList<VolumeType> volumeTypes = null, bool modifyPlan = false)
		{
			if (volumeTypes == null)
				volumeTypes = VolumeTypesToIntersectWith;

			try
			{
				List<AirspaceVolume> volumes = GetVolumes(flight, volumeTypes);
				Parallel.ForEach(volumes, (vol) => {CalcVolumeIntersects(flight, vol);});

				if (modifyPlan)
					flight.InsertZoneIntersectsToPlan();
			}
			catch (Exception exc)
			{
				Utils.Log.Add(exc);
			}
		}

		/// <summary>
		/// Recomputes one volume against every flight in turn. A failure on one flight is logged
		/// and the loop goes on.
		/// </summary>
		private static void UpdateZoneIntersects(AirspaceVolume zone, bool modifyPlan)
		{
			if (!VolumeTypesToIntersectWith.Contains(zone.Type))
				return;

			for (int i = 0; i < _flights.Count; i++)
				try
				{
					Flight flight = _flights[i];
					CalcVolumeIntersects(flight, zone);

					if (modifyPlan)
						flight.InsertZoneIntersectsToPlan(zone);
				}
				catch (Exception exc)
				{
					Utils.Log.Add(exc);
				}
		}

		/// <summary>
		/// In OBREREN mode every volume of the requested types is taken. Otherwise only volumes met by
		/// route segments are taken, with climb, descent and slowdown marker points skipped, and
		/// each volume is added once.
		/// </summary>
		private static List<AirspaceVolume> GetVolumes(Flight flight, IList<VolumeType> volumeTypes)
		{
			List<AirspaceVolume> volumes = new List<AirspaceVolume>();

			if (RunSettings.Settings.IsOBREREN)
			{
				volumes = Manager.Map.Volumes.FindAll(v => volumeTypes.Contains(v.Type));
				return volumes;
			}

			SpecialPointPurpose ignore = SpecialPointPurpose.ClimbEnd | SpecialPointPurpose.DescendStart |
				SpecialPointPurpose.ClimbStage | SpecialPointPurpose.DescendStage |
				SpecialPointPurpose.SlowDownBegin | SpecialPointPurpose.SlowDownEnd |
				SpecialPointPurpose.AltitudeClimbBegin | SpecialPointPurpose.AltitudeClimbEnd |
				SpecialPointPurpose.AltitudeDescendBegin | SpecialPointPurpose.AltitudeDescendEnd |
				SpecialPointPurpose.Climbing | SpecialPointPurpose.Descending;

			// Pairs each kept point with the previous kept one and asks the map for the volumes on
			// that segment. Example: points A, C (climb end), B, D give the segments A-B and B-D,
			// because C is skipped.
			if (flight.FlightPlan.Points.Count > 0)
			{
				int i = 0;
				FlightPoint current = null, prev = null, next = null;
				while (i < flight.FlightPlan.Points.Count)
				{
					current = flight.FlightPlan.Points[i];
					i++;

					if ((current.Purpose & ignore) > 0) continue;

					if (prev == null)
					{
						prev = current;
						continue;
					}

					if (next != null)
						prev = next;
					next = current;

					// A volume crossed by several segments is listed once, tested with
					// ContainsByRE.
					List<AirspaceVolume> same = Manager.Map.GetVolumesForSegment(prev.Point, next.Point);
					for (int j = 0; j < same.Count; j++)
						if (volumeTypes.Contains(same[j].Type) && !volumes.ContainsByRE(same[j]))
							volumes.Add(same[j]);
				}
			}

			return volumes;
		}

		private static void UpdateSectorCross(Flight flight)
		{
			List<Tuple<AirspaceVolume, List<FlightPoint>>> sectors = new List<Tuple<AirspaceVolume, List<FlightPoint>>>();
			Tuple<AirspaceVolume, List<FlightPoint>> current = null;
			List<AirspaceVolume> temp = new List<AirspaceVolume>();
			AirspaceVolume same = null;

			for (int i = 0; i < flight.FlightPlan.Points.Count; i++)
			{
				FlightPoint point = flight.FlightPlan.Points[i];
				List<AirspaceVolume> volumes = new List<AirspaceVolume>();
				if (point.Point is MapPoint)
				{
					if (Manager.Map.VolumesByPoint.ContainsKey(point.Point as MapPoint))
						volumes = Manager.Map.VolumesByPoint[point.Point as MapPoint];
				}
				else
					volumes = Manager.Map.GetVolumesForPoint(point.Point, true);
				volumes = volumes.FindAll(v => Utils.ValueBetween(point.Altitude, v.Bottom, v.Top));
				if (volumes.Count == 0)
					continue;
				if (temp.Count > 0)
				{
					List<AirspaceVolume> next = volumes.FindAll(v => temp.ContainsByRE(v));
					if (next.Count > 1)
					{
						current.Item2.Add(point);
						temp = next;
						continue;
					}
					if (next.Count == 1)
					{
						current.Item2.Add(point);
						same = next[0];
						sectors.Remove(current);
						sectors.Add(current = new Tuple<AirspaceVolume, List<FlightPoint>>(next[0], new List<FlightPoint>(current.Item2)));
						temp.Clear();
						continue;
					}
					same = temp[0];
					sectors.Remove(current);
					sectors.Add(current = new Tuple<AirspaceVolume, List<FlightPoint>>(same, new List<FlightPoint>(current.Item2)));
					temp.Clear();
				}
				if (same == null)
				{
					if (volumes.Count == 1)
					{
						same = volumes[0];
						sectors.Add(current = new Tuple<AirspaceVolume, List<FlightPoint>>(volumes[0], new List<FlightPoint> { point }));
					}
					else
					{
						temp.AddRange(volumes);
						sectors.Add(current = new Tuple<AirspaceVolume, List<FlightPoint>>(null, new List<FlightPoint> { point }));
					}
				}
				else
				{
					bool containsSame = volumes.ContainsByRE(same);
					if (containsSame) volumes.Remove(same);
					if (volumes.Count == 0)
						current.Item2.Add(point);
					else if (volumes.Count == 1)
					{
						if (containsSame) current.Item2.Add(point);
						same = volumes[0];
						sectors.Add(current = new Tuple<AirspaceVolume, List<FlightPoint>>(volumes[0], new List<FlightPoint> { point }));
					}
					else
					{
						if (!containsSame)
							sectors.Add(current = new Tuple<AirspaceVolume, List<FlightPoint>>(null, new List<FlightPoint> { point }));
						temp.AddRange(volumes);
					}
				}
			}

			for (int i = 0; i < sectors.Count - 1; i++)
			{
				var temp1 = sectors[i];
				var temp2 = sectors[i + 1];
				var lastPoint = temp1.Item2[temp1.Item2.Count - 1];
				var firstPoint = temp2.Item2[0];
				if (i == 0)
				{
					temp1.Item2[0].SectorIn = temp1.Item1;
					temp1.Item2[0].Purpose |= SpecialPointPurpose.SectorInOut;
				}
				if (i == sectors.Count - 2)
				{
					temp2.Item2[temp2.Item2.Count - 1].SectorOut = temp2.Item1;
					temp2.Item2[temp2.Item2.Count - 1].Purpose |= SpecialPointPurpose.SectorInOut;
				}

				if (lastPoint == firstPoint)
				{
					lastPoint.SectorOut = temp1.Item1;
					lastPoint.SectorIn = temp2.Item1;
					lastPoint.Purpose |= SpecialPointPurpose.SectorInOut;
					continue;
				}

				LinesHaveIntersection li = null;
				for (int j = 0; j < temp1.Item1.Border.Count - 1; j++)
				{
					if (temp1.Item1.Border[j] == temp1.Item1.Border[j + 1])
						continue;

					Coordinate.InvokeIntersectionVariants(lastPoint.Point, firstPoint.Point, temp1.Item1.Border[j], temp1.Item1.Border[j + 1],
						null,
						li ?? new LinesHaveIntersection(delegate(Coordinate coordOfIntersect)
					   {
						   FlightPoint tempPoint = flight.ExtrapolateMoment(coordOfIntersect);
						   tempPoint.SectorOut = temp1.Item1;
						   tempPoint.SectorIn = temp2.Item1;
						   tempPoint.Purpose |= SpecialPointPurpose.SectorInOut;
						   flight.FlightPlan.Points.Insert(flight.FlightPlan.Points.IndexOf(firstPoint), tempPoint);
					   }),
						null);
				}
			}
		}

		/// <summary>
		/// A volume without a border of its own stands for a group. Its children are intersected
		/// recursively and their results are returned together, and nothing is stored for the
		/// parent. For a bordered volume, IntersectWithVolume returns the crossing coordinates,
		/// each with an int Tag that is passed on to FlightMoment.
		/// </summary>
		public static List<ZoneIntersect> CalcVolumeIntersects(Flight flight, AirspaceVolume volume)
		{
			List<ZoneIntersect> volumeIntersects = new List<ZoneIntersect>();
			if (volume == null)
				return volumeIntersects;

			if (!volume.HasBorder())
			{
				foreach (AirspaceVolume v in volume.Children)
					volumeIntersects.AddRange(CalcVolumeIntersects(flight, v));

				return volumeIntersects;
			}

			List<Coordinate> moments = null;
			try
			{
				moments = flight.FlightPlan.IntersectWithVolume(volume);
			} catch (Exception)
			{
				Utils.Log.Add("Не посчитаны пересечения " + flight.Number + " с " + volume);
			}

			if (moments != null)
				for (int i = 0; i < moments.Count; i += 2)
				{
					ZoneIntersect zi = null;
					try
					{
						zi = new ZoneIntersect(new FlightMoment(flight, moments[i], (int)moments[i].Tag), new FlightMoment(flight, moments[i + 1], (int)moments[i + 1].Tag), volume);
					}
					catch (Exception exc) { Utils.Log.Add(exc); }
					if (zi == null || zi.Entrance == null || zi.Exit == null)
					{ Utils.Log.Add("Failed to intersect " + volume + " with " + flight.NumberWithReg); }
					else
						if (Utils.IsLengthIntersect(((int)zi.Entrance.Altitude), ((int)zi.Exit.Altitude), volume.Bottom, volume.Top))
							volumeIntersects.Add(zi);
				}

			// The result is handed to the flight for this volume even when it is empty.
			flight.UpdateZoneIntersects(volume, volumeIntersects);
			return volumeIntersects;
		}

		#region Calc_CashIntersectRouteAndVolume2D
		/// <summary>
		/// Hashes the route point coordinates followed by the border coordinates, each as latitude
		/// bytes then longitude bytes, with CRC32. The order of points changes the key.
		/// </summary>
		private static int GetRouteAndVolumeHash2D(EventedList<FlightPoint> route, AirspaceVolume sector)
		{
			List<byte> bytes = new List<byte>();

			foreach (FlightPoint p in route)
			{
				bytes.AddRange(BitConverter.GetBytes(p.Point.Latitude));
				bytes.AddRange(BitConverter.GetBytes(p.Point.Longitude));
			}
			foreach (Coordinate p in sector.Border)
			{
				bytes.AddRange(BitConverter.GetBytes(p.Latitude));
				bytes.AddRange(BitConverter.GetBytes(p.Longitude));
			}

			return CRC32.Compute(bytes.ToArray());
		}

		/// <summary>
		/// Writes the intersection cache to intersects.dat in the local data folder.
		/// </summary>
		public static void SaveCache()
		{
			string cashPath = Utils.ExtendPathToLocalData("intersects.dat");
			StaticSerializer.SerializeToBinary(cashPath, _routeAndVolumeIntersectCache2D);
		}

		private static void LoadCash()
		{
			string cashPath = Utils.ExtendPathToLocalData("intersects.dat");
			try
			{
				throw new Exception();
			}
			catch
			{
				_routeAndVolumeIntersectCache2D = new Hashtable();
			}
		}
		#endregion Calc_CashIntersectRouteAndVolume2D

		public static void ParseRplFiles(IEnumerable<string> fileNames)
		{
			// A file with bad records still loads its good ones, and the next files are loaded too.
			var errors = new List<string>();
			// Only a FormatException is collected and the next file is read. Any other exception,
			// such as a missing file, ends the loop at once.
			foreach (var fileName in fileNames)
				try { ParseRplFile(fileName); }
				catch (FormatException e) { errors.Add(e.Message); }
			// The collected messages are rethrown as one FormatException, one message per line.
			if (errors.Count > 0)
				throw new FormatException(string.Join(Environment.NewLine, errors));
		}

		/// <summary>
		/// Layout: records tagged "0 " or "1 " form the header, each "2 " line starts a record, and
		/// a line tagged "9 " or the end of the file stops the scan. A record is the set of lines
		/// up to the next "2 " (the last one up to the stop line).
		/// </summary>
		public static void ParseRplFile(string fileName)
		{
			string path = fileName;
			List<string> lines = new List<string>(File.ReadAllLines(path));

			int i = 0;
			// Первая запись.
			var firstRecord = new List<string>();
			while (lines[i].StartsWith("0 ") || lines[i].StartsWith("1 "))
				firstRecord.Add(lines[i++]);

			// Записи.
			var indexes = new List<int>();
			// indexes receives the position of each line that starts a record.
			while (i < lines.Count && !lines[i].StartsWith("9 "))
			{
				if (lines[i].StartsWith("2 "))
					indexes.Add(i);
				i++;
			}

			indexes.Add(i);
			var rpFileInfos = new List<Tuple<FlightInfo, RPLRecordInRPLFile>>();
			var errors = new List<RPLFileAnalizeError>();
			for (int itemIndex = 0; itemIndex < indexes.Count-1; itemIndex++)
			{
				// A record that does not read is reported with its line; the others are loaded.
				RPLRecordInRPLFile record;
				// A failing record is reported with its 1-based line number, which is its index
				// plus one.
				try { rpFileInfos.Add(Tuple.Create(ParseRplLines(lines, indexes[itemIndex], indexes[itemIndex + 1], out record), record)); }
				catch (Exception e) { errors.Add(new RPLFileAnalizeError(e.Message, indexes[itemIndex] + 1)); }
			}

			int count = rpFileInfos.Count;
            // ConvertRPLFileToRPLFlight makes each plan with its RPL record (airports, ETD, flight time,
            // route), which the RPL list and timetable read; UpdateFlight routes it over the map
            // from the info, as ProcessInfo does for a new plan, and it is kept in RPLFlights.
            Parallel.ForEach(rpFileInfos, (item) =>
            {
                RPLFlight rpl = ConvertRPLFileToRPLFlight(item.Item2);
                // A plan whose route failed is kept only when AllowFlightWoRoute is set. The list
                // is locked because the loop body runs on several threads.
                if (UpdateFlight(rpl, item.Item1) != DiagnosticType.Error || RunSettings.Settings.AllowFlightWoRoute)
                    lock (_RPLFlights)
                        _RPLFlights.Add(rpl);
            });

			if (errors.Count > 0)
				throw new FormatException(string.Join(Environment.NewLine, errors.ConvertAll(er =>
					string.Format("{0}, строка {1}: запись не загружена. {2}", Path.GetFileName(path), er.RowPos, er.ErrorMsg))));
        }

        /// <summary>
        /// texts is indexed by the line-type digit, so slots 2 to 6 are filled and slots 0 and 1
        /// stay null. Example: the lines "3 AB" and "3 CD" give texts[3] = " AB CD".
        /// </summary>
        private static FlightInfo ParseRplLines(List<string> lines, int startIndex, int endIndex, out RPLRecordInRPLFile record)
		{
			var flightInfo = new FlightInfo();

			// The record's lines of types 2-6 are read by 005's RPL record parser; the lines of one
			// type are joined, as its file reader does.
			var texts = new string[7];
			for (int i = startIndex; i < endIndex; i++)
			{
				string s = lines[i].Trim();
				if (s.Length > 0 && s[0] >= '2' && s[0] <= '6')
					texts[s[0] - '0'] += " " + s.Substring(1).Trim();
			}
			record = new RPLRecordInRPLFile(null);
			var errors = new List<RPLFileAnalizeError>();
			// Type 2 is read without a null check because each record begins at a line whose first
			// character is 2.
			record.ReadRPLRecord_Type2(texts[2], errors);
			if (texts[3] != null) record.ReadRPLRecord_Type3(texts[3], errors);
			if (texts[4] != null) record.ReadRPLRecord_Type4(texts[4], errors);
			if (texts[5] != null) record.ReadRPLRecord_Type5(texts[5], errors);
			if (texts[6] != null) record.ReadRPLRecord_Type6(texts[6], errors);
			// A record the parser reports on is not loaded; the caller names it with its line.
			if (errors.Count > 0)
				throw new FormatException(errors[0].ErrorMsg);

			flightInfo.TelegramType = TelegramType.RPL;
			flightInfo.IsRPL = true;
			flightInfo.PlanState = (char)FlightTelegramState.Repeating;
			flightInfo.UpdateDate = Manager.CurrentUTCTime;
			flightInfo.FlightNumber = record.AircraftIndex;
			flightInfo.AirCompany = record.AircraftIndex_AirlineOwnerCode;
			flightInfo.AircraftTypeCode = record.AircraftType;
			flightInfo.DepartureAirport = record.AirportCode_Departure;
			flightInfo.DepartureTime = Utils.TimeSpanToString(record.Time_Departure_UTC, "HHmm");
			flightInfo.ArrivialAirport = record.AirportCode_Arrive;
			flightInfo.FlyTime = Utils.TimeSpanToString(record.Time_FlightDuration, "HHmm");
			flightInfo.RPLStart = record.FlightsPeriod_Begin;
			flightInfo.RPLEnd = record.FlightsPeriod_End;
			flightInfo.RPLDays = record.FlightDays.FormattedStr;
			// The formatted speed and level string is split after five characters: the first five
			// become SpeedStr and the rest AltitudeStr. Example: a 9-character string gives 5 and
			// 4 characters. The whole string also begins the route, as in field 15.
			string speedAlt = record.SpeedAndHeightOfFlight.FormattedStr();
			flightInfo.SpeedStr = speedAlt.Substring(0, 5);
			flightInfo.AltitudeStr = speedAlt.Substring(5);
			flightInfo.Route = speedAlt + " " + record.Route;
			flightInfo.EET = record.EET.Trim();
			flightInfo.Equipment = record.CraftEquipment ?? string.Empty;
			if (record.InputCorridor != null)
			{
				flightInfo.PointIn = record.InputCorridor.CorridorCode;
				flightInfo.TimeIn = Utils.TimeSpanToString(record.InputCorridor.PassingTime, "HHmm");
			}
			if (record.OutputCorridor != null)
				flightInfo.PointOut = record.OutputCorridor.CorridorCode;

			return flightInfo;
		}

        public static void SaveToRplFile(List<Flight> flights, string p)
        {
        }

		/// <summary>
		/// Expands each RPL into daily flights from dateFrom to dateTo inclusive, skipping Invalid
		/// RPLs and days that FliesThisDay rejects. MaxDegreeOfParallelism 1 makes the loop run one
		/// RPL at a time. Example: a three-day range gives three day checks per RPL. Cancellation
		/// is checked once per RPL, before its days.
		/// </summary>
		public static void CalcRPLsForDate(IList<RPLFlight> rpls, BlockingCollection<Flight> flights, DateTime dateFrom, DateTime dateTo, BackgroundWorker worker)
		{
			Parallel.ForEach(rpls, new ParallelOptions { MaxDegreeOfParallelism = 1 }, (f) =>
			{
                if (worker != null && worker.CancellationPending)
                    return;

                for (DateTime d = dateFrom; d <= dateTo; d = d.AddDays(1))
                {
                    if (f.ExecuteState != FlightExecuteState.Invalid && f.FliesThisDay(d))
                    {
                        Flight flight = f.GetFlight(d);
                        // While more than 100 flights wait in the queue, the producer sleeps 5 s.
                        // Id is set to 0 on each generated flight before it is queued.
                        while (flights.Count > 100)
                        {
                            Utils.WriteLineToConsole("Queue to upload is full. Sleeping 5000");
                            Thread.Sleep(5000);
                        }
                        flight.Id = 0;
                        flights.Add(flight);
                    }
                }
                return;
            });
                
		}

        /// <summary>
        /// Queues the RPLs themselves, not daily copies, with a worker count of count clamped to
        /// 1..8. Example: an empty list gets 1, three RPLs get 3, twenty get 8. The queue limit is
        /// the same 100, with 500 ms sleeps.
        /// </summary>
        public static void CalcSchedRPLs(IList<RPLFlight> rpls, BlockingCollection<Flight> flights, BackgroundWorker worker)
		{
			Parallel.ForEach(rpls, new ParallelOptions { MaxDegreeOfParallelism = Math.Max(1, Math.Min(8,rpls.Count)) }, (flight) =>
			{
                if (worker != null && worker.CancellationPending)
                    return;
			    if (flight.ExecuteState != FlightExecuteState.Invalid)
			    {
			        while (flights.Count > 100)
			        {
			            Console.WriteLine("Queue to upload is full. Sleeping 500");
			            Thread.Sleep(500);
			        }
			        flights.Add(flight);
			    }
			});            
		}

		/// <summary>
		/// Airports go to both the flight and its Info, and each gets a history record with both
		/// code fields set to the same code. The departure time is the record's UTC time added to
		/// DateTime's zero value, so DOF is that zero date and arrival is departure plus duration.
		/// Example: ETD 10:30 and a duration of 2:15 give arrival 12:45; a flight past midnight
		/// arrives on the next day.
		/// </summary>
		public static RPLFlight ConvertRPLFileToRPLFlight(RPLRecordInRPLFile record)
		{
			var rpl = new RPLFlight();

			rpl.Info.AircraftTypeCode = record.AircraftType;
			rpl.AircraftType = AircraftType.FindType(rpl.Info.AircraftTypeCode, " ");
			rpl.DepartureAirport = rpl.Info.DepartureAirport = record.AirportCode_Departure;
			rpl.AirportDeparture = new Aprthist();
			rpl.AirportDeparture.Icaolat4 = rpl.AirportDeparture.Icaorus4 = rpl.DepartureAirport;
			rpl.ArrivialAirport = rpl.Info.ArrivialAirport = record.AirportCode_Arrive;
			rpl.AirportDestination = new Aprthist();
			rpl.AirportDestination.Icaolat4 = rpl.AirportDestination.Icaorus4 = rpl.ArrivialAirport;
			rpl.BeginFlights = rpl.BeginDate = record.FlightsPeriod_Begin;
			rpl.EndFlights = rpl.EndDate = record.FlightsPeriod_End;
			rpl.FlightCode = rpl.Code = rpl.Info.FlightNumber = record.AircraftIndex;
			rpl.WeekDays = record.FlightDays.FormattedStr;
			rpl.Info.DepartureTime = rpl.DB_RPLData.DepTimePlan = Utils.TimeSpanToString(record.Time_Departure_UTC, "HHmm");
			rpl.DB_RPLData.FlyTime = Utils.TimeSpanToString(record.Time_FlightDuration, "HHmm");
			rpl.DepartureTime = new DateTime() + record.Time_Departure_UTC;
			rpl.Info.DOF = rpl.DepartureTime.Date;
			rpl.ArrivialTime = rpl.DepartureTime + record.Time_FlightDuration;

			rpl.Info.Key = rpl.Id = 0;
			rpl.FlightLitera = Litera.Literas.Find(c => c.Value.CompareTo("08") == 0);
			rpl.LastUpdate = Manager.CurrentUTCTime;
			rpl.Info.TelegramType = TelegramType.RPL;
			rpl.TelegramState = FlightTelegramState.Repeating;
			rpl.IsInternational = false;

            // A missing aircraft type becomes an Error diagnostic on the RPL, but the conversion
            // continues.
            if (rpl.AircraftType == null)
                rpl.Diagnostics.Add(DiagnosticType.Error, DiagnosticRecordContent.MissingAircraftType, null, "");

			if (record.InputCorridor != null)
			{
                rpl.Info.TimeIn = Utils.TimeSpanToString(record.InputCorridor.PassingTime, "HHmm");
                rpl.Info.PointIn = rpl.PointIn = record.InputCorridor.CorridorCode;
			}

			if (record.OutputCorridor != null)
			{
                rpl.Info.PointOut = rpl.PointOut = record.OutputCorridor.CorridorCode;
			}


			rpl.RouteString = record.SpeedAndHeightOfFlight.FormattedStr() + " " + record.Route;
			rpl.Equipment = record.CraftEquipment;
			rpl.EET = record.EET;
			rpl.AirCompany = Company.FindCompany(record.AircraftIndex_AirlineOwnerCode);

			// MainRoute repeats speed, level, their unit letters as one-character strings, and the
			// route text for the RPL route source record.
			rpl.MainRoute = new RPLRoute();
			rpl.MainRoute.DB_RPLRouteSource.Speed = (decimal)record.SpeedAndHeightOfFlight.Speed;
			rpl.MainRoute.DB_RPLRouteSource.Speedunitmark = new string(record.SpeedAndHeightOfFlight.SpeedLetter, 1);
			rpl.MainRoute.DB_RPLRouteSource.Flylevel = (decimal)record.SpeedAndHeightOfFlight.Altitude;
			rpl.MainRoute.DB_RPLRouteSource.Flylevelunitmark = new string(record.SpeedAndHeightOfFlight.AltitudeLetter, 1);
			rpl.MainRoute.DB_RPLRouteSource.RouteMsg = record.SpeedAndHeightOfFlight.FormattedStr() + " " + record.Route;

			if (record.InputCorridor != null)
			{
				rpl.MainRoute.PointIn = new PointInOut();
				rpl.MainRoute.PointIn.DB_PntHist.Icaolat5 = record.InputCorridor.CorridorCode;
			}

			if (record.OutputCorridor != null)
			{
				rpl.MainRoute.PointOut = new PointInOut();
				rpl.MainRoute.PointOut.DB_PntHist.Icaolat5 = record.OutputCorridor.CorridorCode;
			}

			return rpl;
		}

		private static DiagnosticType GetTimeInFromF18EET(FlightInfo info, List<TracePoint_RC_UVD> list)
		{
            try
            {
                if (list != null)
                {
                    List<TracePoint_RC_UVD> temp = list.FindAll(delegate(TracePoint_RC_UVD r)
                    {
                        return !string.IsNullOrEmpty(r.RC_UVD_Code) && (
                            Utils.Settings.ControlArea.Contains(r.RC_UVD_Code)
                            || Utils.Transliterate(Utils.Settings.ControlArea).Contains(r.RC_UVD_Code)
                            || Manager.Map.FindPoint(r.RC_UVD_Code, null) != null);
                    });

                    if (temp.Count == 0)
                        return DiagnosticType.Ok;

                    TracePoint_RC_UVD min = null;
                    if (temp.Count == 1)
                        min = temp[0];
                    else
                    {
                        double time_min = 9999;
                        foreach (var r in temp)
                        {
                            if (r.ElapsedTime.TotalMinutes < time_min)
                            {
                                min = r;
                                time_min = r.ElapsedTime.TotalMinutes;
                            }
                        }
                    }
                    if (min != null)
                    {
                        if (!Utils.Settings.ControlArea.Contains(min.RC_UVD_Code) &&
                            Manager.Map.FindPoint(min.RC_UVD_Code, null) != null)
                            info.PointIn = min.RC_UVD_Code;
                        info.RelativeTimeIn = true;
                        info.TimeIn = Utils.TimeSpanToString(min.ElapsedTime, "HHmm");
                    }
                }                
            }
            catch (Exception) { return DiagnosticType.Error; }

            return DiagnosticType.Ok;
		}

	    public static FlightActivityKind GetFlightActivityKind(Flight flight)
	    {
	        return FlightActivityKind.TraceFlight;
	    }

	    public static FlightActivityKind GetFlightActivityKind(Telegram telegram)
	    {
            return FlightActivityKind.TraceFlight;
	    }

	    /// <summary>
	    /// Deserializes a binary list, removes duplicates with ListHandler.RemoveEquals and adds
	    /// the rest to Flights in one AddRange. A missing file does nothing.
	    /// </summary>
	    public static void LoadFlights(string path)
	    {
            if (!File.Exists(path))
                return;
		    EventedList<Flight> objectToDeserialize = StaticSerializer.DeserializeFromBinary<EventedList<Flight>>(path);
		    ListHandler.RemoveEquals(objectToDeserialize);
			int count = objectToDeserialize.Count;
			int fraction = Math.Max(1, count / 200);

            _flights.AddRange(objectToDeserialize);
        }

        /// <summary>
        /// Same as LoadFlights, for the RPL list.
        /// </summary>
        public static void LoadRplFlights(string path)
        {
            if (!File.Exists(path))
                return;
            EventedList<RPLFlight> objectToDeserialize = StaticSerializer.DeserializeFromBinary<EventedList<RPLFlight>>(path);
            ListHandler.RemoveEquals(objectToDeserialize);
            _RPLFlights.AddRange(objectToDeserialize);            
        }

        /// <summary>
        /// Returns the flight's additional addresses without duplicates by Address, keeping the
        /// first occurrence. With appendAdditions false, the list is empty.
        /// </summary>
        public static List<AftnAddress> GetMailingList(Flight flight, bool appendAdditions = true)
        {
            var result = new List<AftnAddress>();

            if (appendAdditions)
                for (int i = 0; i < flight.AdditionsMailingList.Count; i++)
                    if (result.Find(a => a.Address == flight.AdditionsMailingList[i].Address) == null)
                        result.Add(flight.AdditionsMailingList[i]);

            return result;
        }

        public static List<AftnAddress> GetMailingList(Telegram telegram)
        {   
            return new List<AftnAddress>();
        }

		private static string NormalizeFlightNumber(string p)
		{
		    try
		    {
		        int i = 0;
		        while (i < p.Length && char.IsLetter(p[i]))
		            i++;
		        string firstLetters = p.Substring(0, i);

		        int startDigits = i;
		        while (i < p.Length && char.IsDigit(p[i]))
		            i++;
		        string digits = p.Substring(startDigits, i - startDigits);

		        string secondLetters = p.Substring(i);

		        if (string.IsNullOrEmpty(firstLetters) && string.IsNullOrEmpty(secondLetters) && digits.Length == 5)
		            return digits;

		        return firstLetters + (string.IsNullOrEmpty(digits) ? string.Empty : int.Parse(digits).ToString()) + secondLetters;
		    }
		    catch(Exception exc)
		    {
		        Utils.Log.Add(exc);
		        throw;
		    }
		}

        /// <summary>
        /// Handles a changed telegram. A telegram with errors is left alone. Its infos are parsed,
        /// its points extracted, and its infos processed into flights that are added to Flights
        /// under a lock. Then other unprocessed telegrams with the same flight number are processed
        /// again against the updated list. Errors inside are recorded on the telegram and flag
        /// CriticalErrorsOccured.
        /// </summary>
        public static void HandleFlightTelegram(Telegram telegram, TelegramChangedEventArgs args)
        {
            try
            {
                if (telegram.Diagnostics.Result == DiagnosticType.Error)
                    return;

                // Auto-ignore applies only to received telegrams, not local or being edited, and
                // not after a text edit. A telegram that fails CheckFlightRulesAltitude is marked
                // Ignored.
                if (RunSettings.Settings.AutoIgnoreTelegrams && !telegram.LocalChange && !telegram.IsEditing)
                    if (args == null || args.UpdateReson != TelegramUpdatedReason.TelegramTextChanged)
                        if (!CheckFlightRulesAltitude(telegram))
                        {
                            IgnoreTelegram(telegram);
                            return;
                        }

                try
                {
                    List<FlightInfo> infos = MakeInfos(telegram);

					// The FlightOutdated warning comes from InitialCheckFlightInfo, and MakeInfos
					// copies it onto the telegram. A received telegram carrying it is ignored when
					// AutoIgnoreOutdatedTelegrams is on.
					if (RunSettings.Settings.AutoIgnoreOutdatedTelegrams && !telegram.LocalChange && !telegram.IsEditing
						&& telegram.Diagnostics.Contains(DiagnosticRecordContent.FlightOutdated))
					{
						IgnoreTelegram(telegram);
						return;
					}

					// MakeInfos adds parse diagnostics to the telegram, so the error check is
					// repeated after it.
					if (telegram.Diagnostics.Result == DiagnosticType.Error)
						return;

                    ExtractPoints(telegram, infos);
                    var flights = new List<Flight>();
                    ProcessInfos(infos, flights);

					if (flights.Count > 0)
						lock (_flights)
							_flights.AddRange(flights);

					// Infos whose telegram reached Processed select the follow-up telegrams: those
					// still in state None whose search info has the same flight number.
					var acceptedInfos = infos.FindAll(inf=> inf.Telegram != null && inf.Telegram.ProcessState == TelegramProcessState.Processed);

					var restTelegrams = new List<Telegram>();
					foreach (var inf in acceptedInfos)
						restTelegrams.AddRange(TelegramManager.Telegrams.FindAll(t =>
						{try	{return t.ProcessState == TelegramProcessState.None && t.SearchFlightInfo != null && inf.FlightNumber == t.SearchFlightInfo.Number;}
							catch { }
							return false;}));

					var infosPart2 = new List<FlightInfo>();
					foreach (var item in restTelegrams)
						infosPart2.AddRange(MakeInfos(item));
					flights.Clear();
					ProcessInfos(infosPart2, flights);
					if (flights.Count > 0)
						lock (_flights)
							_flights.AddRange(flights);
                }
                catch (Exception exc)
                {
                    telegram.Diagnostics.Add(DiagnosticType.Error, DiagnosticRecordContent.UnexpectedError, exc, "");
                    Utils.Log.Add(exc);
                    Utils.CriticalErrorsOccured = true;
                }

                // In IsOBREREN mode, after work has started and when the update reason is a
                // process-state change to Accepted or Processed, the temporary points are handled.
                // Without AutoAcceptTelegrams, they are offered through MapModificatonRequest and
                // taken out of TempPoints. Whatever remains is added to the map's points under a
                // lock.
                if (RunSettings.Settings.IsOBREREN && Manager.WorkStarted &&
                    args != null && args.UpdateReson == TelegramUpdatedReason.TelegramProcessStateChanged)
                    if (telegram.ProcessState == TelegramProcessState.Accepted ||
                        telegram.ProcessState == TelegramProcessState.Processed)
                    {
						if (!Utils.Settings.UserSettings.AutoAcceptTelegrams)
						{
							var accepted = new List<MapPoint>(Manager.Map.TempPoints);                    
							RaiseMapModificatonRequest(accepted);
							accepted.ForEach(p => Manager.Map.TempPoints.Remove(p));
						}

                        if (Manager.Map.TempPoints.Count > 0)
                            lock (Manager.Map.Points) Manager.Map.Points.AddRange(Manager.Map.TempPoints);
                    }
                // Unless AutoAddNewPoints is set, the temporary points are discarded after each
                // telegram.
                if (!RunSettings.Settings.AutoAddNewPoints)
                    Manager.Map.TempPoints.Clear();

                // A telegram in any state other than None is saved to the database when telegram
                // sync is on and a connection exists.
                if (telegram.ProcessState != TelegramProcessState.None && RunSettings.Settings.DBConnect
                    && RunSettings.Settings.DBTelegramSync && Manager.DataConnection != null)
                    Manager.DataConnection.AddOrUpdateTelegram(telegram);
            }
            catch (Exception exc)
            {
                Utils.Log.Add(exc);
            }
        }

		/// <summary>
		/// Runs ProcessInfo for each info in parallel, one worker per processor, and skips infos
		/// whose telegram is already in error. flights collects new non-RPL flights for the caller
		/// to add; ProcessInfo locks it when adding. An exception becomes an UnexpectedError
		/// diagnostic, recorded on the info's telegram when there is one, and sets
		/// CriticalErrorsOccured.
		/// </summary>
		public static void ProcessInfos(List<FlightInfo> infos, List<Flight> flights)
		{
			Flight flight = null;
		    
            // More than ten infos show a progress message.
            if (infos.Count>10)
		        ShowProgressHandler.DefaultUpdate(-1,"Обработка планов... "+ infos.Count.ToString(),1);
            Parallel.ForEach(infos, new ParallelOptions { MaxDegreeOfParallelism = Environment.ProcessorCount }, info =>
            {
                if (info.Telegram != null && info.Telegram.Diagnostics.Result == DiagnosticType.Error)
                    return;
                try
                {                    
                    ProcessInfo(info, flight, flights);                    
                }
                catch (Exception e)
                {
                    var diagrecord = new DiagnosticRecord(DiagnosticType.Error, DiagnosticRecordContent.UnexpectedError, e, "Непредвиденная ошибка при обработке рейса " + info.FlightNumber);
                    if (flight != null) flight.Diagnostics.Add(diagrecord);
                    else if (info.Telegram != null) info.Telegram.Diagnostics.Add(diagrecord);
                    Utils.Log.Add(e);
                    Utils.Log.Add(info);
                    Utils.CriticalErrorsOccured = true;
                }

            });
		}

        /// <summary>
        /// Resolves the info to at most one flight, then either creates a flight or updates the one
        /// found. The return value is the diagnostic result of the step that ended the work.
        /// </summary>
        public static DiagnosticType ProcessInfo(FlightInfo info, Flight flight, List<Flight> flights)
        {
            List<Flight> plans = FindFlight(info);
            // Several matches are an error on the telegram, or an exception when the info has no
            // telegram.
            if (plans.Count == 0)
                flight = null;
            else if (plans.Count == 1)
                flight = plans[0];
            else
                if (info.Telegram != null)
                {
                    info.Telegram.Diagnostics.Add(DiagnosticType.Error, DiagnosticRecordContent.MultipleFlightsFound, null);
                    return DiagnosticType.Error;
                }
                else throw new Exception("Несколько записей плана " + info.FlightNumber);

            var telegramWasPresented = info.Telegram != null;
            // With no match, a change message cannot apply and fails with FlightNotFound. Any
            // other info creates a Flight, or an RPLFlight for RPL infos, which UpdateFlight
            // builds from scratch.
            if (flight == null)
                if (info.IsChange)
                {
                    if (telegramWasPresented)
                    info.Telegram.Diagnostics.Add(DiagnosticType.Error, DiagnosticRecordContent.FlightNotFound,info.Field != null ? info.Field[FieldType.Field07, false] : info.Telegram != null ? info.Telegram.TelegramField : null, "", null);                   
                    return DiagnosticType.Error;
                }
                else
                {
                    if (info.IsRPL)
                        flight = new RPLFlight();
                    else
                        flight = new Flight();
                    
                    flight.TryAddSource(info.Telegram);
                    flight.Diagnostics = info.GetDiagnostics();
                    DiagnosticType st = UpdateFlight(flight, info);
                    // A route error without AllowFlightWoRoute parks the new flight in
                    // NotAcceptedFlights.
                    if (st == DiagnosticType.Error && !RunSettings.Settings.AllowFlightWoRoute)
                    {
                        NotAcceptedFlights.RemoveAll(f => f.Equals(flight));
						_notAcceptedFlights.Add(flight);
                        return DiagnosticType.Error;
                    }
                    if (flight.ExecuteState != FlightExecuteState.Invalid || RunSettings.Settings.AllowFlightWoRoute)
                    {
                        // CanAccept decides whether the new plan is taken at once or waits in
                        // NotAcceptedFlights with a "new plan" note on the telegram.
                        bool info_accepted = TelegramManager.Current.CanAccept(info.Telegram, flight);
                        if (info_accepted)
	                    {
                            if (telegramWasPresented)
		                    info.Telegram.ProcessState = TelegramProcessState.Accepted;		                    
	                    }

                        if (flight != null)
                            if (info_accepted == false)
                            {
                                if (telegramWasPresented)
                                info.Telegram.Diagnostics.Add(DiagnosticType.Ok, DiagnosticRecordContent.FlightEdit, null, "Новый план");
								NotAcceptedFlights.RemoveAll(f => f.Equals(flight));
								_notAcceptedFlights.Add(flight);
                            }
                            else
                            {
								// Accepting a plan removes not-accepted entries with the same
								// number and departure date, so an earlier version of the same
								// flight drops out.
								NotAcceptedFlights.RemoveAll(f => f.Number == flight.Number && f.DepartureTime.Date == flight.DepartureTime.Date);
								if (info.IsRPL)
								{
									lock (_RPLFlights)
										_RPLFlights.Add(flight as RPLFlight);
								}
								else
								{
								    if (flights != null)
								        lock (flights)
								            flights.Add(flight);
                                    if (telegramWasPresented)
                                    info.Telegram.ProcessState = TelegramProcessState.Processed;
								}
                                    
                                // Log records attached to the info are re-pointed to the flight,
                                // and the telegram's source files become flight sources before
                                // EndUpdate(true).
                                Utils.Log.Records.FindAll(r => info.Equals(r.Attachment)).ForEach(r => r.Attachment = flight);
                                if (telegramWasPresented)
                                info.Telegram.SourceFiles.ForEach(f => flight.Sources.Add(new FlightSourceFile(f, Path.GetFileName(f), Manager.CurrentUTCTime)));
                                flight.EndUpdate(true);
                                if (telegramWasPresented)
                                Utils.Log.Add(new LogRecord { Type = LogRecordType.Information, Text = "Создан из телеграммы "+info.Telegram.Identifier, Attachment =flight, Time = Manager.CurrentUTCTime}, true);

								// Map volumes tagged with this flight and typed Route are retyped
								// to Airway. The lock covers only the search.
								List<AirspaceVolume> vols = null;
								lock (Manager.Map.Volumes)
									vols = Manager.Map.Volumes.FindAll(v => object.ReferenceEquals(v.Tag, flight) && v.Type == VolumeType.Route);
								vols.ForEach(v => v.Type = VolumeType.Airway);
								// The new flight is synced to the database unless the info's
								// options include SyncIsNotNeeded.
								if (RunSettings.Settings.DBConnect && RunSettings.Settings.DBFlightsSync && Manager.DataConnection != null &&
                                    (info.ProcessingOptions & FlightInfoProcessingOptions.SyncIsNotNeeded) != FlightInfoProcessingOptions.SyncIsNotNeeded)

                                    Manager.DataConnection.AddOrUpdateFlight(flight, true);                                
                            }
                    }
                }
            else
            {
                // For a match, a note naming the bound flight, its departure and its airports is
                // added to the telegram.
                if (telegramWasPresented)
                info.Telegram.Diagnostics.Add(DiagnosticType.Ok,
					DiagnosticRecordContent.FlightEdit, null,
					string.Format("Привязка к {0} / {1} {2}-{3}", flight.NumberWithReg, flight.DepartureTime.ToString("dd HH:mm"), flight.DepartureAirport, flight.ArrivialAirport));
                // Without a telegram, an info with the same update date as the flight's last
                // update changes nothing.
                if (!telegramWasPresented && info.UpdateDate == flight.LastUpdate) return DiagnosticType.Ok;
	            if (info.Telegram != null)
	            {
                    // A local or edited telegram updates an existing flight only once it is
                    // Accepted. Until then, its current diagnostic result is returned.
                    if (info.Telegram.LocalChange || info.Telegram.IsEditing)                    
                        if (info.Telegram.ProcessState != TelegramProcessState.Accepted) 
                            return info.Telegram.Diagnostics.Result;
                }
                // Received change messages are accepted automatically when
                // AutoAcceptOperativeTelegrams is on.
                if (telegramWasPresented && !info.Telegram.LocalChange && !info.Telegram.IsEditing && info.IsChange && RunSettings.Settings.AutoAcceptOperativeTelegrams)
                    info.Telegram.ProcessState = TelegramProcessState.Accepted;

                // A plan-carrying telegram is accepted when it is already a source or second plans
                // are allowed. Otherwise a RepeatingChangedFPL warning stops the update.
                if (telegramWasPresented && TelegramsWithPlan.Contains(info.TelegramType))
                {
                    if (flight.HasSource(info) || RunSettings.Settings.AcceptSecondFpl)
                        info.Telegram.ProcessState = TelegramProcessState.Accepted;
                    else
                    {
                        info.Telegram.Diagnostics.Add(DiagnosticType.Warning, DiagnosticRecordContent.RepeatingChangedFPL);						
                        return DiagnosticType.Warning;
                    }
                }

                // The update runs when there is no telegram, or when TelegramManager accepts the
                // telegram and work has started. An RPL info is applied only to a flight in
                // Repeating state.
                if (info.Telegram == null || (TelegramManager.Current.CanAccept(info.Telegram, null) && ((!info.IsRPL || flight.TelegramState == FlightTelegramState.Repeating) && Manager.WorkStarted)))
                    try
                    {
                        if (telegramWasPresented)
                        {
                            LinkFlightWithTelegram(flight, info.Telegram);
                            info.Telegram.SourceFiles.ForEach(f => flight.Sources.Add(new FlightSourceFile(f, Path.GetFileName(f), Manager.CurrentUTCTime)));
                        }

                        UpdateFlight(flight, info);
                        if (telegramWasPresented)
                        info.Telegram.ProcessState = TelegramProcessState.Processed;

                        if (RunSettings.Settings.DBConnect && RunSettings.Settings.DBFlightsSync && Manager.DataConnection != null)
                            if (telegramWasPresented)
                                Manager.DataConnection.AddOrUpdateFlight(flight, true);                        
                        // The flight's History is cleared after a successful update.
                        flight.History.Clear();
                    }
                    catch (Exception exc)
                    {
                        flight.Diagnostics.Add(DiagnosticType.Error, DiagnosticRecordContent.UnexpectedError, exc, "Ошибка обновления рейса " + flight.Number);
                        return DiagnosticType.Error;
                    }
            }
            return flight.Diagnostics.Result;
        }

	    /// <summary>
	    /// Each SubTelegram field becomes one info. A telegram without them is treated as one
	    /// field, except PLR and PRC, which then give no info. ADEXP XML is read from the
	    /// telegram's whole XML text; other telegrams are read from the field. The parsed data also
	    /// fills telegram.SearchFlightInfo.
	    /// </summary>
	    public static List<FlightInfo> MakeInfos(Telegram telegram)
		{
			var infos = new List<FlightInfo>();
			List<Field> fieldsToProcess = telegram.TelegramField.GetFields(FieldType.SubTelegram);
			switch (telegram.Type)
			{
				case TelegramType.PLR:
				case TelegramType.PRC:
					break;
				default:
					if (fieldsToProcess.Count == 0)
						fieldsToProcess.Add(telegram.TelegramField);
					break;
			}
               
	            foreach (Field curField in fieldsToProcess)
                {
                    FlightInfo info = new FlightInfo();
                    try
                    {
                        FlightInfo parsed;
                        DiagnosticRecord diag;
                        if (telegram.IsAdexpXml)
                        {
                            var fdProvider = new AdexpXmlFlightDataProvider();
                            diag = fdProvider.GetFlightData(telegram.XmlText, out parsed);
                            if (parsed != null)
                            {
                                telegram.SearchFlightInfo.AircraftType = parsed.AircraftTypeCode;
                                telegram.SearchFlightInfo.DepartureAirport = parsed.DepartureAirport;
                                telegram.SearchFlightInfo.ArrivialAirport = parsed.ArrivialAirport;
                                telegram.SearchFlightInfo.Number = parsed.FlightNumber;
                                telegram.SearchFlightInfo.RegNumber = parsed.REG;
                            }
                        }
                        else
                        {
                            var fdProvider = new IcaoFlightDataProvider();
                            diag = fdProvider.GetFlightData(curField, out parsed);
                            if (parsed != null)
                                telegram.SearchFlightInfo.FlightDate = parsed.DOF;
                        }
                        // A parse result other than Ok goes to the telegram and leaves a blank
                        // FlightInfo without a telegram; that info is still checked and returned.
                        // An exception skips the field.
                        if (diag.Type != DiagnosticType.Ok)
                            telegram.Diagnostics.Add(diag);
                        else
                        {
                            info = parsed;
                            info.Telegram = telegram;
                        }
                    }
                    catch (Exception e)
                    {
                        telegram.Diagnostics.Add(DiagnosticType.Error, DiagnosticRecordContent.UnexpectedError, e);
                        continue;
                    }
                    // Without telegram sync, an info with no key gets the field text's hash code
                    // as its key, which the default branch of FindFlight compares with a flight's
                    // Id.
                    if (!RunSettings.Settings.DBTelegramSync && info.Key == 0)
                        info.Key = curField.Value.GetHashCode();
                    try
                    {
                        Diagnostics tdiag = InitialCheckFlightInfo(info);
                        if (tdiag.Result != DiagnosticType.Ok)
                            telegram.Diagnostics.Add(tdiag);
                    }
                    catch (Exception e)
                    {
                        telegram.Diagnostics.Add(DiagnosticType.Error, DiagnosticRecordContent.UnexpectedError, e);
                        continue;
                    }

                    infos.Add(info);
                }			

			return infos;
		}
    	

		/// <summary>
		/// Collects errors and warnings without changing the info. The field used to anchor a
		/// diagnostic is looked up only when the info has a Field.
		/// </summary>
		public static Diagnostics InitialCheckFlightInfo(FlightInfo info)
		{
			var diags = new Diagnostics();

            if (info.FlightNumber == string.Empty)
                diags.Add(DiagnosticType.Error, DiagnosticRecordContent.MissingFlightNumber, info.Field == null ? null : info.Field[FieldType.Field07, false]);                            

		    if (RunSettings.Settings.IsGC)
			{
				// In IsGC mode, a named departure or arrival airport must exist on the current
				// map.
				if (!string.IsNullOrWhiteSpace(info.DepartureAirport) && 
                    Map.Current.FindPort(info.DepartureAirport) == null)
					diags.Add(DiagnosticType.Error, DiagnosticRecordContent.AirportNotFound, info.Field == null ? null : info.Field[FieldType.Field13, false][FieldType.Departure, false]);

				if (!string.IsNullOrWhiteSpace(info.ArrivialAirport) && 
                    Map.Current.FindPort(info.ArrivialAirport) == null)
					diags.Add(DiagnosticType.Error, DiagnosticRecordContent.AirportNotFound, info.Field == null ? null : info.Field[FieldType.Field16, false][FieldType.Destination, false]);
			}

            // A departure time is required except for CNL, CHG, FLI, PCN, PCH and ARR. A date of
            // flight is required for non-RPL plans that are not change messages.
            if (info.TelegramType != TelegramType.CNL && info.TelegramType != TelegramType.CHG && info.TelegramType != TelegramType.FLI && info.TelegramType != TelegramType.PCN &&
		        info.TelegramType != TelegramType.PCH && info.TelegramType != TelegramType.ARR && info.DepartureTime == string.Empty)
                diags.Add(DiagnosticType.Error, DiagnosticRecordContent.MissingDepartureTime, info.Field == null ? null : info.Field[FieldType.Field13, false]);

	        if (!info.IsRPL && !info.IsChange && info.DOF == DateTime.MinValue)
                diags.Add(DiagnosticType.Error, DiagnosticRecordContent.MissingDepartureDate, info.Field == null ? null : info.Field[FieldType.Field18, false]);

		    // A new plan also needs a route, an entry time of exactly four characters (HHmm, such
		    // as 0930) and an aircraft type.
		    if (!info.IsChange)
		    {
                if (info.Route == string.Empty)
                    diags.Add(DiagnosticType.Error, DiagnosticRecordContent.MissingRoute, info.Field15);

                if (info.TimeIn == string.Empty || info.TimeIn.Length != 4)
                    diags.Add(DiagnosticType.Error, DiagnosticRecordContent.MissingTimeIn, info.Field);

                if (string.IsNullOrWhiteSpace(info.AircraftTypeCode))
                    diags.Add(DiagnosticType.Error, DiagnosticRecordContent.MissingAircraftType, info.Field == null ? null : info.Field[FieldType.Field09, false]);

                // A DOF before today gives FlightOutdated. Otherwise, for an FPL with no existing
                // flight, a DOF earlier than the sending time plus one hour gives FPLOutdated.
                // Example: DOF at midnight and sent at 23:30 the day before: midnight is before
                // 00:30, so the warning is added.
                if (info.DOF != DateTime.MinValue && info.DOF < Manager.CurrentUTCTime.Date)
                    diags.Add(DiagnosticType.Warning, DiagnosticRecordContent.FlightOutdated);
                else if(info.Telegram != null && info.Telegram.Type == TelegramType.FPL)
                    if (info.DOF != DateTime.MinValue && info.DOF < info.Telegram.TelegramSendingDateTime.AddHours(1) && 
                        info.Telegram.SearchFlightInfo != null && FindFlight(info).Count == 0)
                        diags.Add(DiagnosticType.Warning, DiagnosticRecordContent.FPLOutdated);
            }

			return diags;
		}

		/// <summary>
		/// Only plan-carrying telegrams with a parsed field and a field 15 are read. New points go
		/// to Manager.Map.TempPoints and diagnostics go to the telegram.
		/// </summary>
		public static void ExtractPoints(Telegram telegram, List<FlightInfo> infos)
		{
			for (int i = 0; i < infos.Count; i++)
			{
				var info = infos[i];
				if (TelegramsWithPlan.Contains(telegram.Type) && info.Field != null && info.Field15 != null)
				{
                    List<MapPoint> resultPoints;
					DiagnosticRecord diag = ExtractPoints(info.Field, out resultPoints);
					if (diag.Type != DiagnosticType.Ok)
						telegram.Diagnostics.Add(diag);

				    if (resultPoints != null && resultPoints.Count > 0)
				        Manager.Map.TempPoints.AddRange(resultPoints);
                }
			}
		}

        private static DiagnosticRecord ExtractPoints(Field field, out List<MapPoint> resultPoints)
		{
			Field f13 = field[FieldType.Field13, false], f15 = field[FieldType.Field15, false], f16 = field[FieldType.Field16, false], f18 = field[FieldType.Field18, false];
			return ExtractPoints(f13, f15, f16, f18 as Field18Field, out resultPoints);
		}
        /// <summary>
        /// Returns an empty record when field 18 or field 15 is missing. The DEP and DEST items of
        /// field 18 are mapped from fields 13 and 16. The PAP items give the locations of reference
        /// points in field 15, in order. Candidates without a coordinate or a name, or still named
        /// as references, are dropped, duplicates by name are removed, and the rest become map
        /// points.
        /// </summary>
        private static DiagnosticRecord ExtractPoints(Field f13, Field f15, Field f16, Field18Field f18, out List<MapPoint> resultPoints)
		{
            resultPoints = new List<MapPoint>();
			int paps = 0; List<Field> pap = null;
			List<Field> tmp = new List<Field>();
			
			if (f18 == null || f15 == null)
				return new DiagnosticRecord();
			
			List<Field> papsf = f18.GetFields(TagFieldType.PAP);
			foreach (Field ff in papsf)
				if (ff[FieldType.TagValue, false] == null || ff[FieldType.TagValue, false][FieldType.Point, false] == null)
					return new DiagnosticRecord(GetRouteDiagnosticsType(), DiagnosticRecordContent.IncorrectPAP, ff);
			
			pap = papsf.ConvertAll<Field>(f => f[FieldType.TagValue, false][FieldType.Point, false]);
			
			Field ftmp = f18[TagFieldType.DEP];
			if (ftmp != null && ftmp[FieldType.Point, false] != null)
			{
				ftmp[FieldType.Point, false].Tag = FacilityType.POD;
				tmp.Add(ftmp[FieldType.Point, false]);
				if (_referecedPoints.ContainsKey(f13))
					_referecedPoints.Remove(f13);
				_referecedPoints.Add(f13, ftmp);
			}
			ftmp = f18[TagFieldType.DEST];        
			if (ftmp != null && ftmp[FieldType.Point, false] != null)
			{
				ftmp[FieldType.Point, false].Tag = FacilityType.POD;
				tmp.Add(ftmp[FieldType.Point, false]);
				if (_referecedPoints.ContainsKey(f16))
					_referecedPoints.Remove(f16);
				_referecedPoints.Add(f16, ftmp);
			}   
			tmp.AddRange(pap);
			
			foreach (Field ff in f15.Subfields)
				if (ff is PointField && !_referecedPoints.ContainsKey(ff))
				{
					Field addThis = ff;
					if (pap != null && ff[FieldType.PointName, false] != null && FlightPlan.IsPointReference(ff[FieldType.PointName, false].Value))
					{
						// The n-th reference point takes the n-th PAP item. Example: three
						// reference points but two PAP items: the third finds paps = 2 = pap.Count
						// and fails with NotEnoughPAP.
						if (pap.Count == 0 || pap.Count <= paps)
							return new DiagnosticRecord(GetRouteDiagnosticsType(), DiagnosticRecordContent.NotEnoughPAP, f18);

						// A PAP point with more than two subfields is rejected as IncorrectPAP.
						if (pap[paps].Subfields.Count > 2)
							return new DiagnosticRecord(GetRouteDiagnosticsType(), DiagnosticRecordContent.IncorrectPAP, pap[paps]);
						if (_referecedPoints.ContainsKey(ff))
							_referecedPoints.Remove(ff);
						_referecedPoints.Add(ff, pap[paps]);
						addThis = pap[paps];
						paps++;
					}
					// A route point with two times is tagged POD. FieldsToPoints then gives a new
					// point the POD type and accepts an existing point only if it allows landing.
					if (ff[FieldType.Times, false] != null && ff[FieldType.Times, false].Subfields.Count == 2)
						addThis.Tag = FacilityType.POD;
					tmp.Add(addThis);
				}
	
		    // References are dropped here because the PAP item that replaces each one was already
		    // added.
		    tmp.RemoveAll(f => f[FieldType.Coordinate, false] == null || f[FieldType.PointName, false] == null || FlightPlan.IsPointReference(f[FieldType.PointName, false].Value));
			ListHandler.RemoveEquals(tmp, (Field f1, Field f2) => f1[FieldType.PointName, false].Value.Equals(f2[FieldType.PointName, false].Value));

            return FieldsToPoints(tmp, out resultPoints);
		}

        /// <summary>
        /// Each field's name is looked up first. If there is no unique match, or the match is not
        /// at the same coordinate to precision 5, the coordinate decides. The returned record is
        /// the last warning set, except that a missing coordinate returns CoordinateError at once.
        /// </summary>
        private static DiagnosticRecord FieldsToPoints(List<Field> points, out List<MapPoint> resultPoints)
		{
		    DiagnosticRecord diag = new DiagnosticRecord();

            resultPoints = new List<MapPoint>();
            foreach (PointField f in points)
			{
				Coordinate coord = (f[FieldType.Coordinate, false] as CoordinateField).Coordinate;
				if (coord == null)
					return new DiagnosticRecord(GetRouteDiagnosticsType(), DiagnosticRecordContent.CoordinateError, f);

				MapPoint point = Manager.Map.FindPoint(f[FieldType.PointName, false].Value, null);
				if (point == null)
				{
					List<MapPoint> points_name = Manager.Map.FindPoints(f[FieldType.PointName, false].Value);
					if (points_name.Count == 1)
						point = points_name[0];
					if (points_name.Count > 1)
					{
						diag = new DiagnosticRecord(DiagnosticType.Warning, DiagnosticRecordContent.ManyPointsMatchName, f);
					}

				}
				if (point == null || !Coordinate.SameWithPrecision(coord, point, 5))
				{
					point = Manager.Map.FindPoint(coord, 0);
					if (point != null)
					{
						// An untagged field accepts any point at the coordinate, and a tagged one
						// only a landable point. An accepted point gains the field's name as an
						// alias if it lacks it. Otherwise a new point is created even though one
						// exists there.
						if ((f.Tag == null || (f.Tag != null && point.CanLand)))
						{
							if (point.Names.Contains(f[FieldType.PointName, false].Value))
								continue;

							point.Names.Add(f[FieldType.PointName, false].Value);
							continue;
						}
					}

					// A new point is named and coded from the field, typed PDZ or POD by the tag,
					// returned to the caller and linked to the field with a NewPoint warning.
					point = new MapPoint(coord);
					point.Name = point.Code = f[FieldType.PointName, false].Value;
					point.Type = f.Tag == null ? FacilityType.PDZ : FacilityType.POD;
					point.LastUpdate = DateTime.UtcNow;

					resultPoints.Add(point);

					diag = new DiagnosticRecord(DiagnosticType.Warning, DiagnosticRecordContent.NewPoint, f);
                    f.Point = point;
                    f.AddDiagnostic(diag);
				}
			}

            return diag;
		}

		/// <summary>
		/// Изменяет план по описанию из телеграммы.
		/// </summary>
		/// <param name="flight">План рейса.</param>
		/// <param name="info">Информация о рейсе.</param>
		public static DiagnosticType UpdateFlight(Flight flight, FlightInfo info)
		{
            // A full plan replaces flight.Info wholesale and is rebuilt with keepProgress false.
            if (!info.IsChange)
            {
                flight.Info = info;
                return UpdateFlight(flight);
            }

			// For change messages PlanState is applied first. DEP, DLA, ARR, FLI and cancel
			// messages return here without rebuilding the plan. CHG and PCH keep the flight's state,
			// merge only the listed field numbers into flight.Info, and field 18 overwrites only the
			// items that are present.
			if (info.TelegramType != TelegramType.CHG && info.TelegramType != TelegramType.PCH)
				flight.TelegramState = (FlightTelegramState)info.PlanState;
		    flight.LastUpdate = info.UpdateDate;
			switch (info.TelegramType)
			{
				// DEP, DLA and ARR are applied as a report at the first or last plan point through
				// a FlightOperationCommand carrying the message's time.
				case TelegramType.DEP:
					{
						var foc = new FlightOperationCommand(flight, new FlightReport { ATO = info.GetDepartureTime(), 
							Type = FlightChangedItem.DEP, Point = flight.FlightPlan.First });
						foc.Perform();
					}
					return DiagnosticType.Ok;
				case TelegramType.DLA:
					{
						var foc = new FlightOperationCommand(flight, new FlightReport { ATO = info.GetDepartureTime(),
							Type = FlightChangedItem.DLA, Point = flight.FlightPlan.First });
						foc.Perform();
					}
					return DiagnosticType.Ok;
				case TelegramType.ARR:
					{
						var foc = new FlightOperationCommand(flight, new FlightReport { ATO = info.GetArrivialTime(),
							Type = FlightChangedItem.ARR, Point = flight.FlightPlan.Last });
						foc.Perform();
					}
					return DiagnosticType.Ok;
				case TelegramType.FLI:
					return DiagnosticType.Ok;
				// Cancellation marks the flight Canceled and Executed, which UpdateReportStates
				// and FindFlight treat specially.
				case TelegramType.CNL:
				case TelegramType.CRP:
				case TelegramType.PCN:
			        flight.TelegramState = FlightTelegramState.Canceled;
                    flight.ExecuteState = FlightExecuteState.Executed;
					return DiagnosticType.Ok;
				case TelegramType.PCH:
				case TelegramType.CHG:
					// info.Changes lists the field numbers present. Example: Changes {13, 18}
					// updates the departure airport and time and the non-empty field 18 items, and
					// leaves the route and the aircraft untouched.
					foreach (int c in info.Changes)
						switch (c)
						{
							case 9:
								flight.Info.AircraftTypeCode = info.AircraftTypeCode;
								break;
							case 10:
								flight.Info.Equipment = info.Equipment;
								flight.Info.VRLEquipment = info.VRLEquipment;
								break;
							case 13:
								flight.Info.DepartureAirport = info.DepartureAirport;
								flight.Info.DepartureTime = info.DepartureTime;
								// The new time is taken unless the flight has departed (its ATD stays).
								if (flight.ExecuteState < FlightExecuteState.Departured)
									flight.DepartureTime = flight.Info.GetDepartureTime();
								break;
							case 15:
								flight.Info.Route = info.Route;
								flight.Info.Field15 = info.Field15;
								break;
							case 16:
								flight.Info.ArrivialAirport = info.ArrivialAirport;
								flight.Info.FlyTime = info.FlyTime;
								break;
							case 18:
								if (!string.IsNullOrEmpty(info.REG))
									flight.Info.REG = info.REG;
								if (!string.IsNullOrEmpty(info.STS))
									flight.Info.STS = info.STS;
								if (!string.IsNullOrEmpty(info.OPR))
									flight.Info.OPR = info.OPR;
								if (!string.IsNullOrEmpty(info.EET))
									flight.Info.EET = info.EET;
								if (!string.IsNullOrEmpty(info.RMK))
									flight.Info.RMK = info.RMK;
								if (!string.IsNullOrEmpty(info.MIN))
									flight.Info.MIN = info.MIN;
								if (!string.IsNullOrEmpty(info.FIO))
									flight.Info.FIO = info.FIO;
								if (!string.IsNullOrEmpty(info.RAZR))
									flight.Info.RAZR = info.RAZR;
								if (!string.IsNullOrEmpty(info.RALT))
									flight.Info.RALT = info.RALT;
								if (!string.IsNullOrEmpty(info.RTF))
									flight.Info.RTF = info.RTF;
								if (!string.IsNullOrEmpty(info.RTG))
									flight.Info.RTG = info.RTG;
								if (!string.IsNullOrEmpty(info.LCE))
									flight.Info.LCE = info.LCE;
								if (!string.IsNullOrEmpty(info.TimeIn))
									flight.Info.TimeIn = info.TimeIn;
								if (!string.IsNullOrEmpty(info.AircraftTypeCode))
									flight.Info.AircraftTypeCode = info.AircraftTypeCode;
								if (!string.IsNullOrEmpty(info.TYP))
									flight.Info.TYP = info.TYP;
								if (info.DOF != DateTime.MinValue)
									flight.Info.DOF = info.DOF;
								break;
						}
					break;
			}

		    // Only CHG and PCH reach this rebuild, which keeps progress.
		    return UpdateFlight(flight, true);
		}

        /// <summary>
        /// Rebuilds the flight from flight.Info under a lock on the flight. Every early return must
        /// call EndUpdate to balance the BeginUpdate below. The success path ends by running
        /// CheckFlight outside the lock and forcing ExecuteState to Ok. A return of Error leaves
        /// the previous ExecuteState untouched. A change (keepProgress) keeps what it does not
        /// name: the states, the departure time (ATD after DEP, ETD after DLA) and the reports at
        /// the plan's points, which Calculate then times the plan from.
        /// </summary>
        public static DiagnosticType UpdateFlight(Flight flight, bool keepProgress = false) { 
            FlightInfo info = flight.Info;
            FlightExecuteState executeState = flight.ExecuteState;
            DateTime departure = flight.DepartureTime;
            // Reports are matched back later by map point, so a point that the new route drops
            // loses its reports.
            List<FlightPoint> reported = keepProgress ? flight.FlightPlan.Points.FindAll(p => p.Reported) : null;
            lock (flight)
            {
                try
                {
                    flight.BeginUpdate();

                    if (!string.IsNullOrEmpty(info.Route))
                        flight.RouteString = info.Route;

                    flight.Number = info.FlightNumber;
                    flight.RegNumber = info.REG;
                    flight.MeteoMinimum = info.MIN;
                    flight.FioKVS = info.FIO;
                    flight.Equipment = info.Equipment;
                    flight.VRLEquipment = info.VRLEquipment;
                    flight.FlightRule = info.FlightRule;
                    flight.Razr = info.RAZR;
                    flight.RAlt = info.RALT;
                    flight.Rtf = info.RTF;
                    flight.Rtg = info.RTG;
                    flight.Tre = info.TRE;
                    flight.Typ = info.TYP;
                    flight.LCE = info.LCE;
                    flight.EET = info.EET;
                    // With GetFlightIdFromFlightInfo and a positive key, the flight takes the
                    // info's key as its Id.
                    if (RunSettings.Settings.GetFlightIdFromFlightInfo && info.Key > 0)
                        flight.Id = info.Key;                    
                    flight.LastUpdate = info.UpdateDate;
                    flight.Remark = info.RMK;
                    flight.Permission = info.RAZR;


                    if (info.STS == null)
                        info.STS = string.Empty;
                    flight.Liter = info.STS.Trim();
                    flight.FlightType = (FlightType)info.FlightType;
                    if (!keepProgress)
                        flight.TelegramState = (FlightTelegramState)info.PlanState;
                    flight.DepartureTime = info.GetDepartureTime();
                    flight.ArrivialTime = info.GetArrivialTime();

                    flight.AlternateAirports.Clear();
                    flight.AlternateAirports.AddRange(flight.Info.AlternateAirports);

                    flight.UpdateCompany(info.AirCompanyId, info.AirCompany);
                    
                    flight.AircraftType = AircraftType.FindType(info.AircraftTypeCode, " ");
                    flight.AircraftType = AircraftType.FindType(info.AircraftTypeCode, info.AircraftCategory);

                    // With GetTimeInFromEET requested for an incoming flight, the EET text is
                    // parsed as a field and the entry time is derived from it before TimeIn is
                    // read below.
                    if ((info.ProcessingOptions & FlightInfoProcessingOptions.GetTimeInFromEET) == FlightInfoProcessingOptions.GetTimeInFromEET && !info.IsOutgoing && !string.IsNullOrEmpty(info.EET))
                    {
                        Field15Field field = Field.Create<Field15Field>(null, info.EET, 0, (info.EET).Length);
                        IcaoFlightDataProvider.GetTimeInFromF18EET(info, field);                        
                    }

                    // "0000" is treated as no entry time.
                    if (!string.IsNullOrEmpty(info.TimeIn) && info.TimeIn != "0000")
                        flight.TimeIn = info.GetTimeIn();
                    if (keepProgress)
                        flight.DepartureTime = departure; // moves the entry and arrival times with it

                    if (info.IsRPL)
                    {
                        var fl = (RPLFlight)flight;
                        fl.WeekDays = info.RPLDays;
                        fl.FlightCode = info.FlightNumber; // the RPL list reads the code and dates from the RPL record
                        fl.BeginFlights = info.RPLStart;
                        fl.EndFlights = info.RPLEnd;
                    }

                    if (info.Field15 != null)
					    FlightBuilder.PrepareF15(info.Field15);
				    if (info.Field15 != null)
					    FlightBuilder.ExtractSpeedAlt(info.Field15, flight, info);
				    else
				    {
					    flight.FlightPlan.Speed = info.Speed;
					    flight.FlightPlan.Altitude = info.Altitude;
				    }

                    // By precedence the test is: no type, or zero Vk while speed checks are on.
                    // Either gives a warning and a new AircraftType with the info's code and Vk
                    // set to the plan speed, so the check below measures that speed against
                    // itself.
                    if (flight.AircraftType == null || flight.AircraftType.Vk == 0 && RunSettings.Settings.CheckAircraftSpeed)
                    {
                        var diagContent = string.IsNullOrWhiteSpace(info.AircraftTypeCode) ? DiagnosticRecordContent.MissingAircraftType : DiagnosticRecordContent.UnknownAircraftType;
                        flight.Diagnostics.Add(DiagnosticType.Warning, diagContent, info.Telegram?.TelegramField[FieldType.Field09, false]);
                        flight.AircraftType = new AircraftType { Code = info.AircraftTypeCode, Vk = (short)flight.FlightPlan.Speed };
                    }

                    double speed = 0, alt = 0;
                    speed = flight.FlightPlan.Speed;
                    alt = flight.FlightPlan.Altitude;

                    // The speed must lie in [0.7·Vk, 1.15·Vk]. With Vk = 800 that is 560..920. A
                    // speed of 950 is clamped to 800, while 500 is only warned about unless the
                    // OBREREN mode or a speed of zero forces Vk.
                    if (speed < flight.AircraftType.Vk * 0.7 || speed > flight.AircraftType.Vk * 1.15)
					    if (RunSettings.Settings.CheckAircraftSpeed)
					    {
						    if (!RunSettings.Settings.IsOBREREN)
							    flight.Diagnostics.Add(DiagnosticType.Warning, DiagnosticRecordContent.WrongSpeed, info.Field == null ? null : info.Field15, "");

						    if (RunSettings.Settings.IsOBREREN || speed == 0 || speed > flight.AircraftType.Vk * 1.15)
							    speed = flight.AircraftType.Vk;

					    }

                    // A zero altitude becomes 9600 in IsGC mode and 300 otherwise. Anything above
                    // 16100 becomes 0, and then 7200 below. Example: 17000 ends as 7200.
                    if (alt == 0)
                        alt = RunSettings.Settings.IsGC ? 9600 : 300;

					if (alt > 16000 + 100)
						alt = 0;
                    
                    // A zero speed takes the type's Vk.
                    flight.FlightPlan.Speed = speed == 0 ? flight.AircraftType.Vk : speed;
                    flight.FlightPlan.Altitude = alt == 0 ? 7200 : alt;
				    MapPoint point = null;
				    // ProcessInOutPoints sets the airports, may seed the plan with the departure
				    // point, and returns the arrival map point that BuildPlan receives.
				    if (ProcessInOutPoints(flight, info, out point) == DiagnosticType.Error)
				    {
				        flight.EndUpdate();
						return DiagnosticType.Error;
				    }

				    // Without a parsed field 15, the info's RoutePoints become plan points. A code
				    // not on the map falls back to the coordinates in the info's GeoPoints, or
				    // else gives a PointNotFound warning. With no RoutePoints, the Route text is
				    // parsed into a field 15. With neither a route nor two existing points, the
				    // flight fails with MissingRoute.
				    if (info.Field15 == null)
				    {
				        if (info.RoutePoints.Count > 0)
				        {
				            flight.FlightPlan.Points.BeginUpdate();
				            flight.FlightPlan.Points.Clear();
				            foreach (FlightPointInfo pinfo in info.RoutePoints)
				            {
				                FlightPoint point2 = new FlightPoint{Point = Manager.Map.FindPoint(pinfo.PointCode, null), Time = pinfo.Time, Speed = pinfo.Speed, Altitude = pinfo.Altitude};
                                if (point2.Point == null)
                                {
                                    FlightPointInfo temp = info.GeoPoints.Find(pt => pt.PointCode == pinfo.PointCode);
                                    if(temp != null)
                                        flight.FlightPlan.Points.Add(new FlightPoint { Point = new MapPoint(CoordinateFormat.Telegram15e.Parse(temp.Latitude + temp.Longitude)) { Code=temp.PointCode } , Time = pinfo.Time, Speed = pinfo.Speed, Altitude = pinfo.Altitude });
                                    else
                                        flight.Diagnostics.Add(DiagnosticType.Warning, DiagnosticRecordContent.PointNotFound, pinfo.PointCode);
                                }
                                else flight.FlightPlan.Points.Add(point2);
				            }
				            flight.FlightPlan.Points.EndUpdate();
				        }
				        else
				        {
				            if (!string.IsNullOrWhiteSpace(info.Route))
				            {
				                info.Field15 = Field.Create<Field15Field>(null, info.Route, 0, info.Route.Length);
				                flight.Diagnostics.Add(info.Field15.Diagnostics);
				                if (flight.Diagnostics.Result == DiagnosticType.Error)
				                {
				                    flight.EndUpdate();
				                    return DiagnosticType.Error;
				                }
				            }
				            else
				                if (flight.FlightPlan.Points.Count < 2)
				                {
				                    flight.Diagnostics.Add(DiagnosticType.Error, DiagnosticRecordContent.MissingRoute);
				                    flight.EndUpdate();
				                    return DiagnosticType.Error;
				                }
				        }
				    }

				    // The route is built only when fields 15 and 18 have no error diagnostics on
				    // the flight. BuildPlan fills the cleared point list, and ApplyProfile fills
				    // missing speeds and altitudes. FlightPlan.EndUpdate balances BeginUpdate on
				    // each exit from this block.
				    if (info.Field15 != null && flight.Diagnostics[info.Field15].Result != DiagnosticType.Error
				        && flight.Diagnostics[info.Field18].Result != DiagnosticType.Error)  // route exists -> build route
				    {
				        flight.FlightPlan.BeginUpdate();
				        {
				            try
				            {
				                flight.FlightPlan.Points.Clear();
				                var temp = FlightBuilder.BuildPlan(info.Field15, flight, point);
					            ApplyProfile(flight);
				                flight.FlightPlan.EndUpdate();
				                if (temp == DiagnosticType.Error)
				                {
				                    flight.FlightPlan.Points.Clear();
				                    flight.Diagnostics.Add(GetRouteDiagnosticsType(),DiagnosticRecordContent.MissingRoute, info.Field15, "Не удалось построить маршрут");
				                    flight.EndUpdate();
				                    return DiagnosticType.Error;
				                }
				            }
				            catch (Exception exc)
				            {
				                flight.Diagnostics.Add(DiagnosticType.Error, DiagnosticRecordContent.UnexpectedError, exc, "Непредвиденная ошибка обработки маршрута");
				                flight.FlightPlan.EndUpdate();
				                flight.EndUpdate();
				                return DiagnosticType.Error;
				            }
				        }
				    }
				    // Without a route text, the route string is regenerated from the plan.
				    if (string.IsNullOrWhiteSpace(info.Route))
				        flight.UpdateRouteString();
				    flight.FlightPlan.RemoveRepeatingPoints();

					if (RunSettings.Settings.IsGC)
					{
						// In IsGC mode, repeated map points give a warning and are then removed
						// one at a time. Find returns the first point that has a twin, so A B A C
						// loses its first A and becomes B A C.
						if (flight.FlightPlan.Points.Find(pt => flight.FlightPlan.Points.FindAll(ptt => ptt.Point == pt.Point).Count > 1) != null)
						{
							flight.Diagnostics.Add(DiagnosticType.Warning, DiagnosticRecordContent.RepeatingPointsInRoute, null, "Маршрут рейса " + flight.Number + " содержит повторяюшиеся точки");
							while (flight.FlightPlan.Points.Find(pt => flight.FlightPlan.Points.FindAll(ptt => ptt.Point == pt.Point).Count > 1) != null)
								flight.FlightPlan.Points.Remove(flight.FlightPlan.Points.Find(pt => flight.FlightPlan.Points.FindAll(ptt => ptt.Point == pt.Point).Count > 1));
						}
					}
				}
				catch (Exception exc)
				{
					flight.Diagnostics.Add(DiagnosticType.Error, DiagnosticRecordContent.UnexpectedError, exc, "Непредвиденная ошибка UpdateFlight");
				    flight.EndUpdate();

					Utils.Log.Add("Ошибка при обновлении плана в public static void UpdateFlight(Flight flight, FlightInfo info)", exc);
					return DiagnosticType.Error;
				}

				// A flight whose ExecuteState is Invalid at this point returns Error.
				if (flight.ExecuteState == FlightExecuteState.Invalid)
				{
					flight.EndUpdate();
                    return DiagnosticType.Error;
				}

				try
			    {
                    // Actual times and altitudes are copied back by map point before Calculate,
                    // which then times the plan from them.
                    if (keepProgress)
                        foreach (FlightPoint old in reported)
                        {
                            FlightPoint point = flight.FlightPlan.Points.Find(p => p.Point == old.Point);
                            if (point != null)
                            {
                                point.TimeActual = old.TimeActual;
                                point.OffTimeActual = old.OffTimeActual;
                                point.AltitudeActual = old.AltitudeActual;
                            }
                        }
                    flight.Calculate();
				    if (RunSettings.Settings.CropRouteByControlArea)
				        flight.FlightPlan.CropPlanByZone(Map.Current.ControlArea);

				    if (RunSettings.Settings.IsOBREREN)
					    flight.UpdatePointReporting();
				    // PointIn and PointOut left empty are filled from the first and last plan
				    // points.
				    if (flight.FlightPlan.Points.Count > 0)
				    {
				        if (string.IsNullOrEmpty(flight.PointOut))
				            flight.PointOut = flight.FlightPlan.Last.Point.ToString();
				        if (string.IsNullOrEmpty(flight.PointIn))
				            flight.PointIn = flight.FlightPlan.First.Point.ToString();
				    }

                    flight.EndUpdate();
				}
				catch (Exception exc)
				{
					flight.Diagnostics.Add(DiagnosticType.Error, DiagnosticRecordContent.UnexpectedError, exc, "Ошибка рассчета плана " + info.FlightNumber);
					Utils.CriticalErrorsOccured = true;
					flight.EndUpdate();
					return DiagnosticType.Error;
				}
            }
			
			// CheckFlight runs outside the lock. It adds warnings, recomputes zone intersections
			// and inserts them into the plan.
			CheckFlight(flight);
			flight.EditState = FlightEditState.None;

			flight.ExecuteState = keepProgress ? executeState : FlightExecuteState.Ok;
			return DiagnosticType.Ok;
		}

		/// <summary>
		/// Airport names are transliterated to Russian script before lookup and stored on the
		/// flight. pointOut stays null when the arrival is not found.
		/// </summary>
		public static DiagnosticType ProcessInOutPoints(Flight flight, FlightInfo info, out MapPoint pointOut)
		{
			pointOut = null;

			string pointInStr = flight.DepartureAirport = Utils.TransliterateToRus(info.DepartureAirport, false);
			string pointOutStr = flight.ArrivialAirport = Utils.TransliterateToRus(info.ArrivialAirport, false);
			MapPoint firstPoint = null;

            var foundFirstPoint = Manager.Map.FindPoint(pointInStr, false, null);
			var fieldF18 = info.Field18;
			if (fieldF18 == null && info.Field != null)
				fieldF18 = info.Field[FieldType.Field18, false] as Field18Field;

			// A plain departure name is looked up on the map. A point-reference departure with
			// field 18 takes the name and coordinate of DEP; a missing DEP, a missing point or no
			// resolvable point is an error.
			if (!FlightPlan.IsPointReference(pointInStr) || fieldF18 == null)
			{
				firstPoint = foundFirstPoint;
			}
			else
			{
				Field dep = fieldF18[TagFieldType.DEP];
				if (dep == null)
				{
					flight.Diagnostics.Add(GetRouteDiagnosticsType(), DiagnosticRecordContent.MissingDEP, fieldF18);
					return DiagnosticType.Error;
				}

				Field loc = dep[FieldType.Point, false];
				if (loc == null)
				{
                    flight.Diagnostics.Add(GetRouteDiagnosticsType(), DiagnosticRecordContent.MissingDEP, fieldF18[TagFieldType.DEP]);
					return DiagnosticType.Error;
				}

				Field name = loc[FieldType.PointName, false];
				if (name != null)
				{
					pointInStr = name.Value;
                    flight.DepartureAirport = pointInStr;
                    firstPoint = Manager.Map.FindPoint(pointInStr, false, null);
				}

				// A coordinate overrides the name lookup. If nothing is on the map at that
				// coordinate, a new point coded with the departure name is created.
				Field coord = loc[FieldType.Coordinate, false];
				if (coord != null)
				{
					firstPoint = Manager.Map.FindPoint(((CoordinateField)coord).Coordinate, 0);
					if (firstPoint == null)
					{
						firstPoint = new MapPoint(((CoordinateField)coord).Coordinate);
						firstPoint.Code = pointInStr;
					}
				}

				if (firstPoint == null)
				{
                    flight.Diagnostics.Add(GetRouteDiagnosticsType(), DiagnosticRecordContent.MissingCoordinates, fieldF18[TagFieldType.DEP]);
					return DiagnosticType.Error;
				}
			}

			// An empty plan is seeded with the departure point at DepartureTime, with OffTime as
			// well when the point is landable.
			if (firstPoint != null && flight.FlightPlan.Points.Count == 0)
			{
				var frp = new FlightPoint(firstPoint);
				frp.Time = flight.DepartureTime;
				if (firstPoint.CanLand)
					frp.OffTime = flight.DepartureTime;
				flight.FlightPlan.Points.Add(frp);
			}

			// A landable departure marks the flight as outgoing, with entry time "0000" in the
			// info and DepartureTime on the flight, and takes the point's code as the departure
			// airport.
			if (firstPoint != null && firstPoint.CanLand)
			{
				flight.Info.IsOutgoing = true;
				flight.Info.TimeIn = "0000"; flight.TimeIn = flight.DepartureTime; 
				flight.DepartureAirport = pointInStr = firstPoint.Code;
			}

			// A point-reference arrival with field 18 takes DEST's name. A missing DEST point is
			// an error.
			if (FlightPlan.IsPointReference(pointOutStr) && fieldF18 != null)
			{
				Field dest = fieldF18[TagFieldType.DEST];
				Field loc = dest == null ? null : dest[FieldType.Point, false];
				if (loc != null)
				{
					try
					{
						Field name = loc[FieldType.PointName, false];
						if (name != null)
							pointOutStr = name.Value;
						flight.ArrivialAirport = pointOutStr;
					}
					catch (Exception)
					{
                        flight.Diagnostics.Add(GetRouteDiagnosticsType(), DiagnosticRecordContent.MissingDEST, fieldF18[TagFieldType.DEP]);
						return DiagnosticType.Error;
					}
				}
				else
				{
                    flight.Diagnostics.Add(GetRouteDiagnosticsType(), DiagnosticRecordContent.MissingDEST, fieldF18);
					return DiagnosticType.Error;
				}
			}

            // PointIn and PointOut are filled from map lookups only when empty.
            var p1 = Manager.Map.FindPoint(pointInStr, false, null);
            if (p1 != null && string.IsNullOrWhiteSpace(flight.PointIn))
                flight.PointIn = p1.Code;

            var p2 = Manager.Map.FindPoint(pointOutStr, false, null);
            if (p2 != null && string.IsNullOrWhiteSpace(flight.PointOut))
                flight.PointOut = p2.Code;

			// In IsGC mode, a flight with either end missing from the map is marked international.
			if (RunSettings.Settings.IsGC)
				flight.IsInternational = p1 == null || p2 == null;

			pointOut = p2;
			return DiagnosticType.Ok;
		}

		/// <summary>
		/// Carries the last known speed and altitude forward, starting from the plan's values.
		/// Example: plan speed 800 and point speeds 0, 700, 0 become 800, 700, 700.
		/// </summary>
		public static void ApplyProfile(Flight flight)
		{
			double speed = flight.FlightPlan.Speed, altitude = flight.FlightPlan.Altitude;
			foreach (FlightPoint p in flight.FlightPlan.Points)
			{
				if (p.Speed == 0)
					p.Speed = speed;
				else speed = p.Speed;

				if (p.Altitude == 0)
					p.Altitude = altitude;
				else altitude = p.Altitude;
			}
		}

        /// <summary>
        /// Skipped for plans with fewer than two points. Port, segment and zone checks run here;
        /// obstacles, notes, space type and total elapsed time run only in IsOBREREN mode.
        /// </summary>
        public static void CheckFlight(Flight flight)
		{
			if (flight.FlightPlan.Points.Count < 2)
				return;
			CheckPortWorking(flight);
			CheckFlightParts(flight);
			CheckFlightZones(flight);
			if (RunSettings.Settings.IsOBREREN)
				CheckFlightObstacles(flight);
			if (RunSettings.Settings.IsOBREREN)
				CheckFlightNotes(flight);
			if (RunSettings.Settings.IsOBREREN)
				flight.DetermineSpaceType();
			if (RunSettings.Settings.IsOBREREN)
				flight.CheckTotalElapsedTime();
		}

		/// <summary>
		/// Warns for each airport used as a landing, first or last point that RestrictionsManager
		/// reports closed between the point's arrival and departure times.
		/// </summary>
		public static void CheckPortWorking(Flight flight)
		{
			foreach (FlightPoint p in flight.FlightPlan.Points)
				if (p.Point is Airport)
					if (p.IsLandPoint || flight.FlightPlan.IsFirst(p) || flight.FlightPlan.IsLast(p))
						if (RestrictionsManager.IsClosed(p, p.AccurateTime, p.AccurateOffTime))
							flight.Diagnostics.Add(DiagnosticType.Warning, DiagnosticRecordContent.PortIsClosed, p.Field, "Аэропорт " + p.Point.Code + " закрыт");
		}

		/// <summary>
		/// A note bound to a plan point by reference warns when the point's time falls within the
		/// note's Begin..End. A note bound to an intersected volume warns once for each
		/// intersection whose entry-exit span overlaps the note.
		/// </summary>
		public static void CheckFlightNotes(Flight flight)
		{
			if (flight.ExecuteState == FlightExecuteState.Invalid)
				return;

			foreach (FlightPoint p in flight.FlightPlan.Points)
			{
				Note note = Note.Notes.Find(n => object.ReferenceEquals(p.Point, n.BindingElement));
				if (note != null && note.Begin <= p.AccurateTime && p.AccurateTime <= note.End)
					flight.Diagnostics.Add(DiagnosticType.Warning, DiagnosticRecordContent.NoteAffect, note, "");
			}

			foreach (AirspaceVolume v in flight.ZoneIntersects.Keys)
			{
				Note note = Note.Notes.Find(n => n.BindingElement == v);
				if (note != null)
					foreach (ZoneIntersect zi in flight.ZoneIntersects[v])
						if (Utils.IsLengthIntersect(note.Begin, note.End, zi.Entrance.Time, zi.Exit.Time))
							flight.Diagnostics.Add(DiagnosticType.Warning, DiagnosticRecordContent.NoteAffect, note, "");
			}
		}

		/// <summary>
		/// Adds one warning per obstacle that the plan reports, naming the obstacle and its flight
		/// part.
		/// </summary>
		public static void CheckFlightObstacles(Flight flight)
		{
			if (flight.ExecuteState == FlightExecuteState.Invalid)
				return;

			List<Tuple<FlightPart, List<Obstacle>>> obList = flight.FlightPlan.GetObstacles();
			foreach (var i in obList)
				foreach (Obstacle o in i.Item2)
					flight.Diagnostics.Add(DiagnosticType.Warning, DiagnosticRecordContent.ObstacleAffect, null, "Препятствие " + o.Code + " " + o.ToString() + " на участке " + i.Item1.ToString());
		}

		/// <summary>
		/// RPL flights pass null, which UpdateZoneIntersects resolves to
		/// VolumeTypesToIntersectWith. Intersections are recomputed and inserted into the plan, and
		/// each conflicting one becomes a ZoneAffect warning.
		/// </summary>
		public static void CheckFlightZones(Flight flight)
		{
			VolumeType[] volumesToHandle = flight.Info.IsRPL ? null : VolumeTypesToIntersectWith.ToArray();
			if (flight.ExecuteState != FlightExecuteState.Invalid)
				UpdateZoneIntersects(flight, volumesToHandle, true);

			List<ZoneIntersect> zis;
			foreach (AirspaceVolume vol in flight.ZoneIntersects.Keys)
			{
				zis = null;
				flight.ZoneIntersects.TryGetValue(vol, out zis);
                if (zis!=null)
				    foreach (ZoneIntersect zi in zis)
					    if (zi.IsConflict())
						    flight.Diagnostics.Add(DiagnosticType.Warning, DiagnosticRecordContent.ZoneAffect, vol, "Нарушение зоны ОИВП " + vol.Code);
			}
		}

		/// <summary>
		/// For each cruise part, the airway segment at its first point is checked at that point's
		/// departure time. A closed segment gives one warning and nothing more.
		/// </summary>
		public static void CheckFlightParts(Flight flight)
		{
			foreach (FlightPart p in flight.FlightPlan.Parts)
				if (p.IsCruiserPart)
				{
					var firstRoutePoint = p.First.Segment;
					if (firstRoutePoint != null)
					{
						var trl = firstRoutePoint.Airway;
						var closed = RestrictionsManager.CheckRestrictions(firstRoutePoint, p.First.AccurateOffTime);
						if (closed.First)
							flight.Diagnostics.Add(DiagnosticType.Warning, DiagnosticRecordContent.SegmentClosed, flight.GetField(trl), trl.Code + " " + firstRoutePoint + " участок закрыт");
						else
						{
							// Azimuths differing by less than 2 count as the same direction.
							// Example: 91 against 90 is the same.
							bool samedAzimut = Math.Abs(p.DirectTrueAzimuth - firstRoutePoint.DirectTrueAzimuth) < 2;
							LevelRange matchLevel = firstRoutePoint.GetMathingLevels(p.First.Altitude);
							
							// A segment with level ranges but none matching the part's altitude
							// gives LevelNotPermitted.
							if (firstRoutePoint.Levels.Count > 0 && matchLevel == null)
								flight.Diagnostics.Add(DiagnosticType.Warning, DiagnosticRecordContent.LevelNotPermitted, flight.GetField(trl), "Эшелон не разрешен на участке " + firstRoutePoint + " трассы " + trl.Code);
							if (matchLevel == null)
							{
								// Direction is judged by the matching level's direction, or by the
								// segment's when no level matched. Forward expects the same
								// azimuth and Backward a different one.
								if (firstRoutePoint.Direction == PartDirection.Backward && samedAzimut != false
									|| firstRoutePoint.Direction == PartDirection.Forward && samedAzimut == false)
									flight.Diagnostics.Add(DiagnosticType.Warning, DiagnosticRecordContent.WrongDirection, flight.GetField(trl), "Направление на участке " + firstRoutePoint + " трассы " + trl.Code + " не соблюдается");
							}
							else
							{
								if (matchLevel.Direction == PartDirection.Backward && samedAzimut != false
									|| matchLevel.Direction == PartDirection.Forward && samedAzimut == false)
									flight.Diagnostics.Add(DiagnosticType.Warning, DiagnosticRecordContent.WrongDirection, flight.GetField(trl), "Направление на участке " + firstRoutePoint + " трассы " + trl.Code + " не соблюдается");
								if (matchLevel.Concurrence)
									flight.Diagnostics.Add(DiagnosticType.Warning, DiagnosticRecordContent.LevelRequiresNegotiation, flight.GetField(trl), "Эшелон требует согласования на участке " + firstRoutePoint + " трассы " + trl.Code);
							}

							if (flight.IsInternational != null)
							{
								if ((bool)flight.IsInternational && trl.Type == AirwayType.Inner)
									flight.Diagnostics.Add(DiagnosticType.Warning, DiagnosticRecordContent.AirwayForInternalFlightsOnly, flight.GetField(trl), "Tрасса " + trl.Code + " только для внутренних полетов");
							}
							// At 8850 or above without RVSM readiness, the warning is added once
							// per flight, checked with Contains.
							if (p.First.Altitude >= 8850 && !flight.RVSMReady && !flight.Diagnostics.Contains(DiagnosticRecordContent.NotEquippedForRVSM))
								flight.Diagnostics.Add(DiagnosticType.Warning, DiagnosticRecordContent.NotEquippedForRVSM);
						}
					}
				}
		}

        /// <summary>
        /// Route problems become warnings when flights without a route are allowed, and errors
        /// otherwise, so this one setting decides whether a route fault blocks the flight.
        /// </summary>
        public static DiagnosticType GetRouteDiagnosticsType()
		{
			return RunSettings.Settings.AllowFlightWoRoute ? DiagnosticType.Warning : DiagnosticType.Error;
		}

        private static bool CheckFlightRulesAltitude(Telegram telegram)
        {
            string res = string.Empty;

            Field f8 = telegram.TelegramField[FieldType.Field08, false];

            if (f8 != null)
                res = f8[FieldType.FlightRules, false].Value;

            if (RunSettings.Settings.IsGC)
            {
                if (res.Contains("Ж") || res.Contains("V")) return false;
                return true;
            }


            if (res.Contains("И") || res.Contains("I")) return false;

            Field f15 = telegram.TelegramField[FieldType.Field15, false];

            if (f15 == null || f15.Subfields.Count == 0) return true;

            bool alt_exist = false;
            foreach (Field f in f15.Subfields)
                if (f.FieldType == FieldType.SpeedAndAltitude || f.FieldType == FieldType.Point)
                {
                    Field f_osa = f;

                    if (f_osa.FieldType == FieldType.Point) f_osa = f[FieldType.SpeedAndAltitude, false];

                    if (f_osa != null) f_osa = f_osa[FieldType.Altitude, false];

                    if (f_osa != null)
                    {
                        alt_exist = true;
                        if (f_osa.Value.Contains("ПВП") || f_osa.Value.Contains("VFR") ||
                        Level.Parse(f_osa.Value) < Utils.Settings.MaximumAltitude) return true;
                    }
                }


            return !alt_exist;
        }

        /// <summary>
        /// Marks the telegram Ignored and logs a warning with its identifier.
        /// </summary>
        public static void IgnoreTelegram(Telegram telegram)
        {
            telegram.ProcessState = TelegramProcessState.Ignored;
            Utils.Log.Add(string.Format("Телеграмма {0} автоматически проигнорирована ", telegram.Identifier), LogRecordType.Warning);
        }

		/// <summary>
		/// The database link is written only when the telegram was a new source and the connection
		/// and all three sync settings are on. Failures are logged, not thrown.
		/// </summary>
		public static void LinkFlightWithTelegram(Flight flight, Telegram telegram)
		{
			try
			{
				if (flight.TryAddSource(telegram) && RunSettings.Settings.DBConnect &&
					RunSettings.Settings.DBTelegramSync && RunSettings.Settings.DBFlightsSync && Manager.DataConnection != null)
                    Manager.DataConnection.LinkFlightWithTelegram(flight, telegram);
			} catch (Exception exc)
			{
				Utils.Log.Add(string.Format("Не удалось связать телеграмму (Id = {0}) с планом (Id = {1})", telegram.ID, flight.Id), exc);
			}
		}
	}
}

/*
 * Connects the program to the planning database through one NHibernate session per instance, which
 * the Session getter opens lazily and reopens when it is closed. Reads turn database rows into
 * model objects: schedule RPL records, tactical plans with their computed points, telegrams,
 * airlines, and airspace points, airways, airports and SID/STAR. Writes mostly go through
 * InTransaction, which either joins an outer transaction opened by BeginTransaction or runs and
 * commits its own. EndTransaction then commits that outer transaction and clears the session.
 * Coordinates are converted between angular seconds and degrees, and RunSettings.Settings.IsGC
 * decides whether Russian or Latin codes take priority.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BaseCommonLibrary;
using NHibernate;
using NHibernate.Linq;
using Zentenor.Navigation.NHibernateModel;
using DB = ZENDALOR.NHibernateModel;

namespace ZENDALOR
{
    /// <summary>
    /// Связь программы с базой планирования (схемы RUSPPVD, PTAPPVD, NORIS) через модель NHibernate:
    /// хранилище телеграмм и планов (IDataConnection), РПЛ (IDataAccessLayer_RPL), выгрузка
    /// рассчитанных маршрутов (ROUTECOMP), справочники и структура ВП.
    /// Координаты в базе хранятся в угловых секундах.
    /// </summary>
    public class NHModelManager : IDataConnection, IDataAccessLayer_RPL
    {
        /// <summary>Последний созданный экземпляр</summary>
        public static NHModelManager Current;

        /// <summary>
        /// Cached session returned by Session. It is replaced whenever it is null or no longer
        /// open. CheckConnected reads it directly, so that check never opens a session.
        /// </summary>
        private ISession _session;
        /// <summary>
        /// Lock object for creating the session only. Once the session has been returned, callers
        /// use it outside the lock.
        /// </summary>
        private readonly object _sync = new object();

        /// <summary>
        /// Every new instance overwrites the static Current, so Current refers to the instance
        /// created or opened last.
        /// </summary>
        public NHModelManager()
        {
            Current = this;
        }

        /// <summary>Сессия NHibernate; открывается при первом обращении</summary>
        public ISession Session
        {
            // Every query and write in this class goes through this getter. A session that was
            // closed elsewhere is replaced by a new one, which starts with an empty first-level
            // cache and no transaction.
            get
            {
                // Taking the lock keeps two threads from each opening a session and one
                // overwriting the other's _session.
                lock (_sync)
                {
                    // The new session comes from SessionHelper.OpenSession, the same factory whose
                    // configuration GetConnection reads.
                    if (_session == null || !_session.IsOpen)
                        _session = SessionHelper.OpenSession;
                    return _session;
                }
            }
        }

        #region Соединение и транзакции
        /// <summary>
        /// Touching Session forces the session to open. Errors are logged and reported as false
        /// rather than thrown, and a successful call also makes this instance Current.
        /// </summary>
        public bool Open()
        {
            try
            {
                ISession session = Session;
                Current = this;
                // The result reflects the session's IsOpen flag, which is true right after a
                // successful open.
                return session.IsOpen;
            }
            catch (Exception ex)
            {
                Utils.Log.Add(ex);
                return false;
            }
        }

        /// <summary>
        /// Returns false until something has touched Session, because the cached field is still
        /// null at that point.
        /// </summary>
        public bool CheckConnected()
        {
            return _session != null && _session.IsOpen && _session.IsConnected;
        }

        /// <summary>
        /// Открытое ADO.NET-соединение с той же базой, что и у сессии (строка соединения из
        /// настройки NHibernate).
        /// </summary>
        public Devart.Data.Oracle.OracleConnection GetConnection()
        {
            // Reads the connection string from the NHibernate configuration, so this plain ADO.NET
            // connection targets the same database as the session.
            string connectionString = SessionHelper.Configuration.GetProperty(NHibernate.Cfg.Environment.ConnectionString);
            var connection = new Devart.Data.Oracle.OracleConnection(connectionString);
            // Each call creates and opens a separate connection that is not part of the session or
            // its transaction. The caller owns it and must close or dispose it.
            connection.Open();
            return connection;
        }

        /// <summary>
        /// Starts a transaction on the shared session. Later calls made with commit or
        /// doTransaction set to false join it through InTransaction. It must be finished with
        /// EndTransaction, which commits it and clears the session.
        /// </summary>
        public ITransaction BeginTransaction()
        {
            return Session.BeginTransaction();
        }

        /// <summary>
        /// Completes a transaction returned by BeginTransaction. Success commits, failure rolls
        /// back and rethrows, and in either case the transaction is disposed and the session
        /// cleared.
        /// </summary>
        public void EndTransaction(ITransaction transaction)
        {
            try
            {
                // A transaction that is no longer active, because it was already committed or
                // rolled back, is only disposed.
                if (transaction.IsActive)
                    transaction.Commit();
            }
            catch
            {
                // Ошибка отката не должна скрывать исходную ошибку
                try { if (transaction.IsActive) transaction.Rollback(); }
                catch (Exception rollbackError) { Utils.Log.Add(rollbackError); }
                // A bare throw rethrows the commit exception with its original stack once the
                // rollback has been tried.
                throw;
            }
            finally
            {
                // Disposal happens on both the success path and the failure path.
                transaction.Dispose();
                // Clearing detaches every entity loaded in the session and drops any changes that
                // were not flushed. Objects read earlier must be reloaded before they are changed
                // through the session again.
                Session.Clear();
            }
        }

        /// <summary>
        /// Resets the shared session after an error. UploadCorrectedTacticFlights calls it so that
        /// the next flight starts in a usable session.
        /// </summary>
        public void ClearSession()
        {
            ISession session = Session;
            // Откат незавершённой транзакции, иначе следующие команды в ней не выполнятся
            var tr = session.GetCurrentTransaction();
            if (tr != null && tr.IsActive)
                tr.Rollback();
            // Removes all tracked entities, including ones whose failed flush left them in an
            // inconsistent state.
            session.Clear();
        }

        /// <summary>
        /// Выполняет действие в собственной транзакции, если внешняя не открыта.
        /// </summary>
        private void InTransaction(Action<ISession> action, bool commit = true)
        {
            // Runs action on the shared session. With commit false and an active outer
            // transaction, the action joins that transaction. In every other case, including
            // commit false with no outer transaction, it runs in a new transaction that this
            // method commits, or rolls back before rethrowing.
            ISession session = Session;
            var outer = session.GetCurrentTransaction();
            // This branch is taken only when the caller asked not to commit and an outer
            // transaction is actually open.
            if (!commit && outer != null && outer.IsActive)
            {
                action(session);
                // Flush sends the action's inserts, updates and deletes into the outer transaction
                // now. Committing them is left to EndTransaction.
                session.Flush();
                return;
            }
            // The using block disposes the transaction on every path, including after the rethrow.
            using (ITransaction tr = session.BeginTransaction())
            {
                try
                {
                    action(session);
                    tr.Commit();
                }
                catch
                {
                    // Ошибка отката не должна скрывать исходную ошибку
                    try { if (tr.IsActive) tr.Rollback(); }
                    catch (Exception rollbackError) { Utils.Log.Add(rollbackError); }
                    // The caller receives the action's or the commit's original exception, not the
                    // rollback's.
                    throw;
                }
            }
        }
        #endregion

        #region Общие помощники
        /// <summary>
        /// A null bound means the range is open on that side, and both bounds are inclusive. For
        /// example, begin null with end equal to date gives true, and begin one second after date
        /// gives false. The comparison includes the time of day.
        /// </summary>
        private static bool ValidAt(DateTime? begin, DateTime? end, DateTime date)
        {
            return (!begin.HasValue || begin.Value <= date) && (!end.HasValue || date <= end.Value);
        }

        private static double FromSeconds(decimal? value)
        {
            // 3600 angular seconds make one degree, so 198000 gives 55.0. A null value gives 0.0,
            // so a missing coordinate becomes 0 degrees.
            return value.HasValue ? (double)(value.Value / 3600m) : 0.0;
        }

        private static decimal ToSeconds(double value)
        {
            // Reverses FromSeconds and rounds to thousandths of a second. For example, 37.6173
            // degrees gives 135422.28.
            return Math.Round((decimal)value * 3600m, 3);
        }

        private static string FirstNotEmpty(params string[] values)
        {
            // The argument order sets the priority. The first non-blank value is returned trimmed,
            // so FirstNotEmpty(null, " UUEE ") gives "UUEE", and an empty string comes back when
            // every value is null or blank.
            foreach (string v in values)
                if (!string.IsNullOrWhiteSpace(v))
                    return v.Trim();
            return string.Empty;
        }

        /// <summary>Дни вылета РПЛ: позиция i (0 - понедельник) не '0' - рейс выполняется</summary>
        private static bool FliesOn(string depDays, DateTime date)
        {
            // A null or empty day string means the flight is treated as not flying.
            if (string.IsNullOrEmpty(depDays))
                return false;
            // DayOfWeek has Sunday as 0, so adding 6 and taking the remainder modulo 7 moves
            // Monday to 0 and Sunday to 6. For example, Saturday (6) becomes (6+6)%7 = 5.
            int index = ((int)date.DayOfWeek + 6) % 7;
            // With "1234500", Friday (index 4) is '5', so the flight flies, and Saturday (index 5)
            // is '0', so it does not. A string too short to reach the index means no flight, and
            // any character other than '0', space or '.' counts as flying.
            return index < depDays.Length && depDays[index] != '0' && depDays[index] != ' ' && depDays[index] != '.';
        }

        private static string AirportCode(DB.Aprthist airport)
        {
            if (airport == null)
                return string.Empty;
            // With IsGC set, the Russian code comes first and the Latin code is the fallback;
            // otherwise the order is reversed. A null airport gives an empty code.
            return RunSettings.Settings.IsGC ? FirstNotEmpty(airport.Icaorus4, airport.Icaolat4) : FirstNotEmpty(airport.Icaolat4, airport.Icaorus4);
        }

        private static string PointCode(DB.Pnthist point)
        {
            if (point == null)
                return string.Empty;
            // Within each alphabet, the field ending in 6 is tried before the one ending in 5, and
            // the other alphabet is tried only after both are blank.
            return RunSettings.Settings.IsGC ? FirstNotEmpty(point.Icaorus6, point.Icaorus5, point.Icaolat6, point.Icaolat5) : FirstNotEmpty(point.Icaolat6, point.Icaolat5, point.Icaorus6, point.Icaorus5);
        }
        #endregion

        #region РПЛ для расчёта маршрутов (MessageProcessingServer)
        /// <summary>РПЛ, выполняемые в указанную дату (по периоду действия и дням недели)</summary>
        public List<FlightInfo> GetSchedRPLInfo(DateTime date)
        {
            // Dropping the time keeps the period comparisons against midnight of the requested
            // day.
            DateTime day = date.Date;
            var rpls = Session.Query<DB.SchedRpl>()
                .Where(r => (r.Isdelete == null || r.Isdelete == false)
                    && (r.FromDate == null || r.FromDate <= day)
                    && (r.UntilDate == null || r.UntilDate >= day))
                .OrderBy(r => r.RplId)
                .ToList();
            // Each RPL that flies on the day is built with that day as its DOF. The RplId ordering
            // from the query is kept.
            return rpls.Where(r => FliesOn(r.DepDays, day)).Select(r => BuildFlightInfo(r, day)).ToList();
        }

        /// <summary>РПЛ по идентификаторам записей SCHED_RPL</summary>
        public List<FlightInfo> GetSchedRPLInfo(List<int> ids)
        {
            // RplId is decimal, so the integer keys are converted first; Contains then becomes an
            // IN list in the query.
            var keys = ids.Select(i => (decimal)i).ToList();
            var rpls = Session.Query<DB.SchedRpl>()
                .Where(r => keys.Contains(r.RplId))
                .OrderBy(r => r.RplId)
                .ToList();
            // The departure date is today's UTC date, clamped into the validity period. If today
            // is before FromDate, FromDate is used; if today is after UntilDate, UntilDate is
            // used. The day of the week is not checked, so DOF can fall on a day that DepDays
            // marks as non-flying.
            DateTime today = DateTime.UtcNow.Date;
            return rpls.Select(r =>
            {
                // Дата вылета - ближайшая к сегодняшней в периоде действия
                DateTime day = today;
                if (r.FromDate.HasValue && day < r.FromDate.Value.Date) day = r.FromDate.Value.Date;
                if (r.UntilDate.HasValue && day > r.UntilDate.Value.Date) day = r.UntilDate.Value.Date;
                return BuildFlightInfo(r, day);
            }).ToList();
        }

        /// <summary>
        /// Copies one SCHED_RPL record and its preferred route into a FlightInfo. Key keeps the
        /// RplId, and UploadSchedRPLRoutecomp later uses it to address SCHED_RPL_ROUTECOMP.
        /// </summary>
        private FlightInfo BuildFlightInfo(DB.SchedRpl rpl, DateTime day)
        {
            FlightInfo fi = new FlightInfo();
            fi.Key = rpl.RplId;
            fi.IsRPL = true;
            fi.TelegramType = TelegramType.Undefined;
            fi.FlightNumber = rpl.FlightCode ?? string.Empty;
            fi.DepartureAirport = AirportCode(rpl.Airport_Departure);
            fi.ArrivialAirport = AirportCode(rpl.Airport_Destination);
            if (rpl.Acfthist != null)
                fi.AircraftTypeCode = FirstNotEmpty(rpl.Acfthist.TacftType, rpl.Acfthist.Icaolat4);
            if (rpl.Airlhist != null)
            {
                // Airline code priority follows IsGC, in the same way as airport codes.
                fi.AirCompany = RunSettings.Settings.IsGC ? FirstNotEmpty(rpl.Airlhist.Icaorus3, rpl.Airlhist.Icaolat3) : FirstNotEmpty(rpl.Airlhist.Icaolat3, rpl.Airlhist.Icaorus3);
                fi.AirCompanyId = rpl.Airlhist.AirlhistId;
            }
            fi.DOF = day;
            fi.DepartureTime = rpl.DepTimePlan ?? string.Empty;
            fi.FlyTime = rpl.FlyTime ?? string.Empty;
            // Missing period bounds become MinValue and MaxValue, meaning the period is open on
            // that side.
            fi.RPLStart = rpl.FromDate ?? DateTime.MinValue;
            fi.RPLEnd = rpl.UntilDate ?? DateTime.MaxValue;
            fi.RPLDays = rpl.DepDays ?? string.Empty;
            fi.Equipment = rpl.Equipment ?? string.Empty;
            fi.RMK = rpl.Remarks ?? string.Empty;
            fi.STS = string.Empty;
            fi.IsInternational = rpl.Isinterflight ?? false;
            fi.UpdateDate = rpl.Updatedate ?? DateTime.MinValue;

            // Routes whose Isdelete is null or false are considered. Descending order on the
            // comparison puts main routes (true) before the rest, and the lowest RplRouteId breaks
            // ties. The result is null when the record has no such route.
            DB.SchedRplRoute route = rpl.SchedRplRoutes.Where(r => r.Isdelete != true).OrderByDescending(r => r.Ismainroute == true).ThenBy(r => r.RplRouteId).FirstOrDefault();
            // Without a route, the route fields, the speed and level strings and Field15 stay at
            // their FlightInfo defaults.
            if (route != null)
            {
                fi.Route = route.RouteMsg ?? string.Empty;
                fi.EET = route.Eet ?? string.Empty;
                fi.TimeIn = route.TimeIn ?? string.Empty;
                fi.PointIn = PointCode(route.PnthistIn);
                fi.PointOut = PointCode(route.PnthistOut);
                fi.GatewayIn = PointCode(route.Gateway_IN);
                fi.GatewayOut = PointCode(route.Gateway_OUT);
                // The unit mark defaults to "S" and the value is truncated to an integer padded to
                // four digits. Flylevel 350 with no mark gives "S0350".
                if (route.Flylevel.HasValue)
                    fi.AltitudeStr = (string.IsNullOrEmpty(route.Flylevelunitmark) ? "S" : route.Flylevelunitmark.Trim()) + ((int)route.Flylevel.Value).ToString("0000");
                // The unit mark defaults to "K". Speed 450 gives "K0450", and with level "S0350" a
                // route "ABC DCT XYZ" becomes "K0450S0350 ABC DCT XYZ". A route already starting
                // with "K0450" is left as it is; only the speed prefix is checked.
                if (route.Speed.HasValue)
                    fi.SpeedStr = (string.IsNullOrEmpty(route.Speedunitmark) ? "K" : route.Speedunitmark.Trim()) + ((int)route.Speed.Value).ToString("0000");
                // Поле 15 начинается со скорости и эшелона, которые в SCHED_RPL_ROUTE хранятся отдельно
                if (!string.IsNullOrEmpty(fi.Route) && !string.IsNullOrEmpty(fi.SpeedStr) && !string.IsNullOrEmpty(fi.AltitudeStr)
                    && !fi.Route.TrimStart().StartsWith(fi.SpeedStr))
                    fi.Route = fi.SpeedStr + fi.AltitudeStr + " " + fi.Route.Trim();
                // Field15 is parsed from the whole route text, from offset 0 over its full length,
                // with no parent field.
                if (!string.IsNullOrEmpty(fi.Route))
                    fi.Field15 = Field.Create<Field15Field>(null, fi.Route, 0, fi.Route.Length);
            }
            return fi;
        }

        /// <summary>
        /// Записывает рассчитанный маршрут РПЛ (точки плана) в SCHED_RPL_ROUTECOMP, заменяя
        /// прежний. commit - в собственной транзакции, иначе в открытой BeginTransaction.
        /// </summary>
        public bool UploadSchedRPLRoutecomp(Flight flight, bool commit)
        {
            // The RPL key comes from Info.Key when it is set, otherwise from flight.RplId.
            decimal rplId = flight.Info != null && flight.Info.Key != 0 ? flight.Info.Key : flight.RplId;
            // Returns false without touching the database when there is no key, the flight is
            // invalid or the plan has no points. Database errors are thrown rather than reported
            // as false.
            if (rplId == 0 || flight.ExecuteState == FlightExecuteState.Invalid || flight.FlightPlan.Points.Count == 0)
                return false;
            // All rows of one upload share a single Updatedate.
            DateTime now = DateTime.Now;
            InTransaction(session =>
            {
                // The HQL bulk delete runs directly in the database and bypasses the session
                // cache. Because it runs in the same transaction as the inserts that follow, a
                // rollback of an own transaction restores the old rows as well.
                session.CreateQuery("delete from SchedRplRouteComp c where c.RplId = :id").SetDecimal("id", rplId).ExecuteUpdate();
                foreach (FlightPoint fp in flight.FlightPlan.Points)
                {
                    // Coordinates are stored in angular seconds and a MinValue time is stored as
                    // null. The point type falls back to Coordinate when the point is not a
                    // MapPoint.
                    var row = new DB.SchedRplRouteComp
                    {
                        RplId = rplId,
                        Latitude = ToSeconds(fp.Point.Latitude),
                        Longitude = ToSeconds(fp.Point.Longitude),
                        Icaorus6 = fp.Point.Code,
                        Namerus = fp.Point.Name,
                        Speed = (decimal)fp.Speed,
                        Altitude = (decimal)fp.Altitude,
                        Pointtime = fp.Time == DateTime.MinValue ? (DateTime?)null : fp.Time,
                        Distance = (decimal)fp.Distance,
                        Totaldistance = (decimal)fp.Distance,
                        Pointtype = (int)((fp.Point as MapPoint)?.Type ?? FacilityType.Coordinate),
                        Updatedate = now
                    };
                    // Reference ids are stored only when they are positive, so a point built from
                    // bare coordinates has no PnthistId.
                    if (fp.Point is MapPoint && fp.Point.Id > 0) row.PnthistId = fp.Point.Id;
                    if (fp.Segment != null && fp.Segment.Id > 0) row.SegmentsId = fp.Segment.Id;
                    if (fp.SectorIn != null && fp.SectorIn.Id > 0) row.SectorInId = fp.SectorIn.Id;
                    if (fp.SectorOut != null && fp.SectorOut.Id > 0) row.SectorOutId = fp.SectorOut.Id;
                    // No key is set, so the row's id comes from its mapping's generator.
                    session.Save(row);
                }
            }, commit);
            return true;
        }

        /// <summary>
        /// Записывает точки плана полёта в ROUTECOMP_TACTIC (PLANS_ID = flight.Id), заменяя прежние.
        /// </summary>
        public bool UploadRoutecompTacticFlight(Flight flight, bool commit)
        {
            // Passes null as the meteo flag. Rows stored this way match the filter in
            // GetNotCorrectedTacticFlights, so the plan is picked up later for recalculation.
            return UploadRoutecompTacticFlight(flight, commit, null);
        }

        private bool UploadRoutecompTacticFlight(Flight flight, bool commit, bool? calcWithMeteo)
        {
            // The plan must already have a positive Id, which AddOrUpdateFlight assigns after
            // saving it.
            if (flight.Id <= 0 || flight.FlightPlan.Points.Count == 0)
                return false;
            decimal plansId = flight.Id;
            DateTime now = DateTime.Now;
            InTransaction(session =>
            {
                // Deleting the old rows and inserting the new ones share one transaction, as in
                // the RPL upload.
                session.CreateQuery("delete from RoutecompTactic c where c.PlansId = :id").SetDecimal("id", plansId).ExecuteUpdate();
                foreach (FlightPoint fp in flight.FlightPlan.Points)
                {
                    // Besides the RPL fields, each row carries the actual time (MinValue becomes
                    // null) and the same meteo flag for every point.
                    var row = new DB.RoutecompTactic
                    {
                        PlansId = plansId,
                        Latitude = ToSeconds(fp.Point.Latitude),
                        Longitude = ToSeconds(fp.Point.Longitude),
                        Icaorus6 = fp.Point.Code,
                        Namerus = fp.Point.Name,
                        Speed = (decimal)fp.Speed,
                        Altitude = (decimal)fp.Altitude,
                        Pointtime = fp.Time == DateTime.MinValue ? (DateTime?)null : fp.Time,
                        Timefact = fp.TimeActual == DateTime.MinValue ? (DateTime?)null : fp.TimeActual,
                        IsCalcedWitnMeteo = calcWithMeteo,
                        Distance = (decimal)fp.Distance,
                        Totaldistance = (decimal)fp.Distance,
                        Pointtype = (int)((fp.Point as MapPoint)?.Type ?? FacilityType.Coordinate),
                        Updatedate = now
                    };
                    if (fp.Point is MapPoint && fp.Point.Id > 0) row.PnthistId = fp.Point.Id;
                    if (fp.Segment != null && fp.Segment.Id > 0) row.SegmentsId = fp.Segment.Id;
                    if (fp.SectorIn != null && fp.SectorIn.Id > 0) row.SectorInId = fp.SectorIn.Id;
                    if (fp.SectorOut != null && fp.SectorOut.Id > 0) row.SectorOutId = fp.SectorOut.Id;
                    session.Save(row);
                }
            }, commit);
            return true;
        }
        #endregion

        #region Тактические планы (PLANS_TACTIC, ROUTECOMP_TACTIC)
        /// <summary>Планы, маршрут которых ещё не пересчитан с учётом метео</summary>
        public List<Flight> GetNotCorrectedTacticFlights()
        {
            // Collects the plan ids that have at least one route row whose meteo flag is null or
            // false, so a plan with only some of its rows flagged is still returned.
            var ids = Session.Query<DB.RoutecompTactic>()
                .Where(c => c.IsCalcedWitnMeteo == null || c.IsCalcedWitnMeteo == false)
                .Select(c => c.PlansId).Distinct().ToList();
            // Each id is loaded separately through GetFlightById, including its points. Ids whose
            // plan no longer exists give null and are dropped.
            return ids.OrderBy(id => id).Select(id => GetFlightById(id)).Where(f => f != null).ToList();
        }

        /// <summary>Записывает пересчитанные времена точек и отмечает маршрут как пересчитанный</summary>
        public void UploadCorrectedTacticFlights(List<Flight> flights)
        {
            // Each flight is written in its own committed transaction with the meteo flag set to
            // true. A failure is logged and the session reset, and the loop continues, so flights
            // already written stay committed.
            foreach (Flight flight in flights)
            {
                try
                {
                    UploadRoutecompTacticFlight(flight, true, true);
                }
                catch (Exception ex)
                {
                    Utils.Log.Add(ex);
                    ClearSession();
                }
            }
        }

        public List<decimal> GetFlightIdTactic(DateTime date)
        {
            // The day is the half-open range from midnight to the next midnight, so a plan exactly
            // at the next midnight belongs to the next day.
            DateTime from = date.Date, to = date.Date.AddDays(1);
            return Session.Query<DB.PlansTactic>()
                .Where(p => (p.Isdelete == null || p.Isdelete == false) && p.PlanflyDate >= from && p.PlanflyDate < to)
                .OrderBy(p => p.PlansId).Select(p => p.PlansId).ToList();
        }

        public Flight GetFlightById(decimal id)
        {
            // Get first checks the session cache and returns null when no row has that key.
            DB.PlansTactic plan = Session.Get<DB.PlansTactic>(id);
            return plan == null ? null : ToFlight(plan);
        }

        /// <summary>
        /// Builds a Flight from a tactical plan and its ROUTECOMP_TACTIC rows. All assignments to
        /// the flight and to its point list happen between the BeginUpdate and EndUpdate calls.
        /// </summary>
        private Flight ToFlight(DB.PlansTactic plan)
        {
            Flight flight = new Flight();
            flight.BeginUpdate();
            flight.Id = plan.PlansId;
            flight.RplId = plan.RplId ?? 0;
            flight.Number = plan.AcftIdent ?? string.Empty;
            flight.RegNumber = plan.Regno ?? string.Empty;
            flight.Equipment = plan.Equipment ?? string.Empty;
            // An airport id of 0 gives a null record and therefore an empty code.
            // AddOrUpdateFlight stores 0 when the airport is unknown.
            flight.DepartureAirport = AirportCode(GetAprthist(plan.DepAprthistId));
            flight.ArrivialAirport = AirportCode(GetAprthist(plan.DestAprthistId));
            flight.AircraftType = AircraftType.FindType(plan.Acfttype ?? string.Empty);
            // Depdatetime takes precedence. Otherwise a four-character DepTimePlan such as "0930"
            // becomes "09:30" and is added to PlanflyDate. Text that TimeSpan.Parse cannot read,
            // for example letters, makes it throw out of GetFlightById.
            if (plan.Depdatetime.HasValue)
                flight.DepartureTime = plan.Depdatetime.Value;
            else if (plan.PlanflyDate.HasValue && !string.IsNullOrEmpty(plan.DepTimePlan) && plan.DepTimePlan.Length == 4)
                flight.DepartureTime = plan.PlanflyDate.Value.Date + TimeSpan.Parse(plan.DepTimePlan.Insert(2, ":"));
            if (plan.Landingtime.HasValue)
                flight.ArrivialTime = plan.Landingtime.Value;
            if (!string.IsNullOrEmpty(plan.Field15))
                flight.RouteString = plan.Field15;
            flight.LastUpdate = plan.Updatedate ?? DateTime.MinValue;

            // Points are put back in PlantimesId order. Only the planned time is read back; the
            // actual time and the meteo flag are not.
            var rows = Session.Query<DB.RoutecompTactic>().Where(c => c.PlansId == plan.PlansId).OrderBy(c => c.PlantimesId).ToList();
            flight.FlightPlan.Points.BeginUpdate();
            foreach (var row in rows)
            {
                MapPoint point = null;
                // A point is resolved first by PnthistId in Manager.Map, then by code. If neither
                // matches, or there is no map, it is rebuilt from the stored coordinates, code and
                // name.
                if (row.PnthistId.HasValue && Manager.Map != null)
                    point = Manager.Map.FindPoint(row.PnthistId);
                if (point == null && Manager.Map != null && !string.IsNullOrEmpty(row.Icaorus6))
                    point = Manager.Map.FindPoint(row.Icaorus6);
                if (point == null)
                {
                    point = new MapPoint(Coordinate.FromGeographical(FromSeconds(row.Latitude), FromSeconds(row.Longitude)));
                    point.Code = row.Icaorus6 ?? string.Empty;
                    point.Name = row.Namerus ?? string.Empty;
                    if (row.PnthistId.HasValue) point.Id = row.PnthistId.Value;
                }
                // Null speed and altitude become 0, and a null time becomes MinValue, which
                // reverses the MinValue-to-null conversion used when uploading.
                flight.FlightPlan.Points.Add(new FlightPoint
                {
                    Point = point,
                    Speed = (double)(row.Speed ?? 0),
                    Altitude = (double)(row.Altitude ?? 0),
                    Time = row.Pointtime ?? DateTime.MinValue
                });
            }
            flight.FlightPlan.Points.EndUpdate();
            flight.EndUpdate();
            return flight;
        }

        private DB.Aprthist GetAprthist(decimal id)
        {
            // Id 0 means no airport and skips the lookup.
            return id == 0 ? null : Session.Get<DB.Aprthist>(id);
        }

        private decimal? FindAprthistId(string code, DateTime date)
        {
            // A null or empty code gives null without a query.
            if (string.IsNullOrEmpty(code))
                return null;
            // The code may match either the Russian or the Latin column, and only records not
            // marked deleted are taken.
            var list = Session.Query<DB.Aprthist>().Where(a => (a.Icaorus4 == code || a.Icaolat4 == code) && (a.Isdelete == null || a.Isdelete == false)).ToList();
            // A record valid on date is preferred. Otherwise any matching record is taken, in the
            // order the query returned them.
            var found = list.FirstOrDefault(a => ValidAt(a.Portbegindate, a.Enddate, date)) ?? list.FirstOrDefault();
            return found?.AprthistId;
        }

        public int GetTaxiTime(int ID, DateTime Date)
        {
            // Время руления в базе не хранится
            return 0;
        }

        public List<Flight> GetFlights(DateTime? flyDate = null, string number = null, string depAP = null, string destAP = null, string acft = null, string reg = null)
        {
            // Filters are added only for the arguments that are given, so calling with no
            // arguments returns every plan not marked deleted.
            IQueryable<DB.PlansTactic> query = Session.Query<DB.PlansTactic>().Where(p => p.Isdelete == null || p.Isdelete == false);
            if (flyDate.HasValue)
            {
                DateTime from = flyDate.Value.Date, to = from.AddDays(1);
                // Same half-open day range as in GetFlightIdTactic.
                query = query.Where(p => p.PlanflyDate >= from && p.PlanflyDate < to);
            }
            if (!string.IsNullOrEmpty(number)) query = query.Where(p => p.AcftIdent == number);
            if (!string.IsNullOrEmpty(acft)) query = query.Where(p => p.Acfttype == acft);
            if (!string.IsNullOrEmpty(reg)) query = query.Where(p => p.Regno == reg);
            if (!string.IsNullOrEmpty(depAP))
            {
                // An airport code that does not resolve becomes -1, which matches no plan. The
                // filter therefore yields an empty result instead of being ignored. Without
                // flyDate, the airport is resolved as of now.
                decimal dep = FindAprthistId(depAP, flyDate ?? DateTime.Now) ?? -1;
                query = query.Where(p => p.DepAprthistId == dep);
            }
            if (!string.IsNullOrEmpty(destAP))
            {
                decimal dest = FindAprthistId(destAP, flyDate ?? DateTime.Now) ?? -1;
                query = query.Where(p => p.DestAprthistId == dest);
            }
            // ToList runs the query before ToFlight, which cannot be translated. ToFlight then
            // queries the points of each plan separately.
            return query.OrderBy(p => p.PlansId).ToList().Select(ToFlight).ToList();
        }

        public void AddOrUpdateFlight(Flight flight, bool doTransaction = true)
        {
            InTransaction(session =>
            {
                // A positive Id that has no row still leads to a new plan, and flight.Id is then
                // overwritten with the generated id.
                DB.PlansTactic plan = flight.Id > 0 ? session.Get<DB.PlansTactic>(flight.Id) : null;
                bool isNew = plan == null;
                if (isNew)
                    plan = new DB.PlansTactic { Creationdate = DateTime.Now };
                // The airport lookup uses the departure time when it is set, otherwise the current
                // time.
                DateTime date = flight.DepartureTime == DateTime.MinValue ? DateTime.Now : flight.DepartureTime;
                plan.AcftIdent = flight.Number;
                plan.Regno = flight.RegNumber;
                plan.Equipment = flight.Equipment;
                plan.Acfttype = flight.AircraftType?.Code;
                // An unknown airport code is stored as 0, which GetAprthist reads back as no
                // airport.
                plan.DepAprthistId = FindAprthistId(flight.DepartureAirport, date) ?? 0;
                plan.DestAprthistId = FindAprthistId(flight.ArrivialAirport, date) ?? 0;
                // The actual destination is always set equal to the planned destination here.
                plan.FactdestAprthistId = plan.DestAprthistId;
                if (flight.RplId != 0) plan.RplId = flight.RplId;
                // Without a departure time, the date and time columns keep their previous values
                // on an existing plan and are left unset on a new one.
                if (flight.DepartureTime != DateTime.MinValue)
                {
                    plan.PlanflyDate = flight.DepartureTime.Date;
                    plan.Depdatetime = flight.DepartureTime;
                    plan.DepTimePlan = flight.DepartureTime.ToString("HHmm");
                }
                // Both MinValue and MaxValue mean that no arrival time is known.
                if (flight.ArrivialTime != DateTime.MinValue && flight.ArrivialTime != DateTime.MaxValue)
                    plan.Landingtime = flight.ArrivialTime;
                plan.Field15 = flight.RouteString;
                plan.Updatedate = DateTime.Now;
                if (isNew)
                    session.Save(plan);
                else
                    session.Update(plan);
                // The flush writes the plan so that the PlansId read on the next line is set, and
                // the route rows can refer to it.
                session.Flush();
                flight.Id = plan.PlansId;
            }, doTransaction);
            // Points are written after the plan in the same mode. When doTransaction is true, the
            // plan and its points are committed in two separate transactions.
            UploadRoutecompTacticFlight(flight, doTransaction);
        }

        public void LinkFlightWithTelegram(Flight f, Telegram telegram)
        {
            // Unsaved flights or telegrams (Id 0 or less) are not linked.
            if (f.Id <= 0 || telegram.ID <= 0)
                return;
            // Called with the default commit, so the link is always written and committed in its
            // own transaction.
            InTransaction(session =>
            {
                decimal plansId = f.Id, telegramId = telegram.ID;
                // An existing pair is left as it is, so repeated calls create one link only.
                if (session.Query<DB.PlansTlg>().Any(l => l.PlansId == plansId && l.TelegramId == telegramId))
                    return;
                // The new key is the current maximum plus one, for example 41 becomes 42. An empty
                // table gives 1.
                decimal next = (session.Query<DB.PlansTlg>().Max(l => (decimal?)l.PlansTlgId) ?? 0) + 1;
                session.Save(new DB.PlansTlg { PlansTlgId = next, PlansId = plansId, TelegramId = telegramId, Updatedate = DateTime.Now });
            });
        }
        #endregion

        #region Телеграммы (TELEGRAM)
        public List<Telegram> GetTelegrams(DateTime dateFrom, DateTime dateTo, long startID, long endID)
        {
            // Both the date range and the id range are inclusive.
            decimal from = startID, to = endID;
            var rows = Session.Query<DB.Telegram>()
                .Where(t => t.Tlgdate >= dateFrom && t.Tlgdate <= dateTo && t.TelegramId >= from && t.TelegramId <= to)
                .OrderBy(t => t.TelegramId).ToList();
            var list = new List<Telegram>();
            foreach (var row in rows)
            {
                // A process code that is missing or not defined in TelegramProcessState becomes
                // None.
                TelegramProcessState state = row.Tlgprocess.HasValue && Enum.IsDefined(typeof(TelegramProcessState), (int)row.Tlgprocess.Value)
                    ? (TelegramProcessState)(int)row.Tlgprocess.Value : TelegramProcessState.None;
                DateTime received = row.Tlgdate ?? DateTime.MinValue;
                // Tlgaddtype 2 means outgoing, matching what AddOrUpdateTelegram writes; any other
                // value, null included, is read as incoming. Only the exact status "READED" counts
                // as read, and a missing Nextdate falls back to the receiving time.
                list.Add(Telegram.CreateTelegram(row.Sourcemessage ?? string.Empty, row.Beginsourcemessage ?? string.Empty, (long)row.TelegramId,
                    row.Tlgaddtype != 2, row.Tlgstatus == "READED", state, row.Updatedate ?? DateTime.MinValue, received, row.Nextdate ?? received));
            }
            return list;
        }

        public void AddOrUpdateTelegram(Telegram tlg)
        {
            InTransaction(session =>
            {
                // A positive ID with no row leads to a new row, whose generated id replaces
                // tlg.ID.
                DB.Telegram row = tlg.ID > 0 ? session.Get<DB.Telegram>((decimal)tlg.ID) : null;
                bool isNew = row == null;
                if (isNew)
                    row = new DB.Telegram();
                // Более свежая запись в базе не перезаписывается
                else if (row.Updatedate.HasValue && tlg.LastUpdate != DateTime.MinValue && row.Updatedate.Value > tlg.LastUpdate)
                    return;
                row.Sourcemessage = tlg.SourceText;
                row.Beginsourcemessage = tlg.TelegramField?.Value;
                // A missing receiving time is replaced by the current time.
                row.Tlgdate = tlg.TelegramReceivingDateTime == DateTime.MinValue ? DateTime.Now : tlg.TelegramReceivingDateTime;
                row.Tlgaddtype = tlg.Incoming ? 1 : 2;
                row.Tlgstatus = tlg.Readed ? "READED" : "NOTREADED";
                row.Tlgprocess = (int)tlg.ProcessState;
                row.Updatedate = DateTime.Now;
                if (isNew)
                {
                    session.Save(row);
                    // The flush inserts the row so that the generated TelegramId is available.
                    // Copying it back into tlg.ID makes later calls update this row instead of
                    // inserting another.
                    session.Flush();
                    tlg.ID = (long)row.TelegramId;
                }
                else
                    session.Update(row);
            });
        }

        /// <summary>
        /// The direction stored is taken from tlg.Incoming, so the caller's flag decides how the
        /// message is recorded. No message is transmitted here.
        /// </summary>
        public void SendTelegram(Telegram tlg)
        {
            // Исходящее сообщение записывается в хранилище как исходящее
            AddOrUpdateTelegram(tlg);
        }

        public void ChangeTelegramProcessState(List<Telegram> tlgs, TelegramProcessState state)
        {
            ChangeTelegrams(tlgs, null, state);
        }

        public void ChangeTelegramReadedState(List<Telegram> tlgs, bool readed)
        {
            ChangeTelegrams(tlgs, readed, null);
        }

        public void ChangeTelegramState(List<Telegram> tlgs, bool readed, TelegramProcessState state)
        {
            ChangeTelegrams(tlgs, readed, state);
        }

        /// <summary>
        /// A null argument leaves that column unchanged. All telegrams are updated in one
        /// transaction, so one failure rolls back the whole list, while unsaved or missing
        /// telegrams are skipped.
        /// </summary>
        private void ChangeTelegrams(List<Telegram> tlgs, bool? readed, TelegramProcessState? state)
        {
            InTransaction(session =>
            {
                foreach (Telegram tlg in tlgs)
                {
                    if (tlg.ID <= 0) continue;
                    DB.Telegram row = session.Get<DB.Telegram>((decimal)tlg.ID);
                    if (row == null) continue;
                    if (readed.HasValue) row.Tlgstatus = readed.Value ? "READED" : "NOTREADED";
                    if (state.HasValue) row.Tlgprocess = (int)state.Value;
                    // Updatedate is refreshed even when both arguments are null.
                    row.Updatedate = DateTime.Now;
                    session.Update(row);
                }
            });
        }
        #endregion

        #region Справочники и структура ВП
        /// <summary>Авиакомпании, действующие на дату, в справочник Company.Companies</summary>
        public void LoadCompanies(DateTime date)
        {
            // All airline records not marked deleted are loaded, and validity on date is checked
            // in memory.
            var rows = Session.Query<DB.Airlhist>().Where(a => a.Isdelete == null || a.Isdelete == false).ToList()
                .Where(a => ValidAt(a.Airlbegindate, a.Enddate, date)).OrderBy(a => a.AirlhistId).ToList();
            foreach (var row in rows)
            {
                string code = FirstNotEmpty(row.Icaorus3, row.Icaolat3);
                // Records without any code are skipped.
                if (code.Length == 0) continue;
                Company company = Company.FindCompany(row.AirlhistId);
                bool isNew = company == null || company.Id != row.AirlhistId;
                if (isNew) company = new Company();
                company.Id = row.AirlhistId;
                company.Code = code;
                company.CodeLat = FirstNotEmpty(row.Icaolat3, row.Icaorus3);
                company.Name = row.Namerus ?? string.Empty;
                company.CisCode = row.Ciscode ?? string.Empty;
                company.AirlinesId = row.AirlinesId;
                if (row.Airlbegindate.HasValue) company.BeginDate = row.Airlbegindate.Value;
                if (row.Enddate.HasValue) company.EndDate = row.Enddate.Value;
                if (row.Updatedate.HasValue) company.LastUpdate = row.Updatedate.Value;
                if (isNew) Company.Companies.Add(company);
            }
        }

        /// <summary>
        /// Точки (PNTHIST; с признаком аэродрома - Airport) и трассы (AIRWAYS, AIRWSEGM, SEGMENTS),
        /// действующие на дату, добавляются в карту. Id точки - PNTHIST_ID, PointsId - POINTS_ID.
        /// Аэродромы (APRTHIST, AIRPORTS), действующие на дату, - в Ports карты ("все аэродромы"), Id - APRTHIST_ID.
        /// </summary>
        public void LoadAirspaceStructure(Map map, DateTime date)
        {
            // Points are loaded first because BuildAirway needs the map from POINTS_ID to loaded
            // point. The same points also replace those already in the map.
            var points = LoadPoints(map, date);
            // Fetch joins the related AIRPORTS row into the same query, so the airport name can be
            // read without extra lookups. Validity is then checked in memory.
            var ports = Session.Query<DB.Aprthist>().Where(a => a.Isdelete == null || a.Isdelete == false).Fetch(a => a.Airports).ToList()
                .Where(a => ValidAt(a.Portbegindate, a.Enddate, date)).OrderBy(a => a.AprthistId).ToList();
            foreach (var row in ports)
            {
                AirspaceElement port = new AirspaceElement { Id = row.AprthistId, Code = FirstNotEmpty(row.Icaorus4, row.Icaolat4), CodeLat = FirstNotEmpty(row.Icaolat4, row.Icaorus4) };
                // Airports with no code in either alphabet are skipped.
                if (port.Code.Length == 0) continue;
                // The name falls back from the Russian name to the Latin name, then to the code.
                port.Name = FirstNotEmpty(row.Airports?.Namerus, row.Airports?.Namelat, port.Code);
                if (row.Portbegindate.HasValue) port.BeginDate = row.Portbegindate.Value;
                if (row.Enddate.HasValue) port.EndDate = row.Enddate.Value;
                if (row.Updatedate.HasValue) port.LastUpdate = row.Updatedate.Value;
                // Removing any port with the same id first makes repeated loads replace ports
                // instead of adding duplicates.
                map.Ports.RemoveAll(p => p.Id == port.Id);
                map.Ports.Add(port);
            }
            // Airways with Waytype "2" or "3" are excluded in the query, and validity on date is
            // checked in memory.
            var airways = Session.Query<DB.Airway>().Where(a => a.Waytype != "2" && a.Waytype != "3").ToList()
                .Where(a => ValidAt(a.Begindate, a.Enddate, date)).OrderBy(a => a.AirwaysId).ToList();
            foreach (var row in airways)
            {
                decimal id = row.AirwaysId;
                // Segments are queried once per airway, restricted to those not marked deleted and
                // valid on date, and ordered by Segmentno so the points come out along the airway.
                var segments = Session.Query<DB.Airwsegm>().Where(s => s.AirwaysId == id && (s.Isdelete == null || s.Isdelete == false))
                    .Fetch(s => s.Segments).ToList().Where(s => ValidAt(s.Begindate, s.Enddate, date)).OrderBy(s => s.Segmentno).ToList();
                Airway airway = BuildAirway(segments, points);
                // An airway for which fewer than two points could be resolved is skipped.
                if (airway == null) continue;
                airway.Id = row.AirwaysId;
                airway.Code = FirstNotEmpty(row.Icaorus6, row.Icaolat6);
                airway.CodeLat = FirstNotEmpty(row.Icaolat6, row.Icaorus6);
                airway.Name = FirstNotEmpty(row.Namerus, airway.Code);
                if (row.Begindate.HasValue) airway.BeginDate = row.Begindate.Value;
                if (row.Enddate.HasValue) airway.EndDate = row.Enddate.Value;
                // An existing airway with the same id is replaced.
                Airway existing = map.Airways.Find(a => a.Id == airway.Id);
                if (existing != null) map.Airways.Remove(existing);
                map.Airways.Add(airway);
            }
        }

        private Dictionary<decimal, MapPoint> LoadPoints(Map map, DateTime date)
        {
            // The returned dictionary covers only the points loaded in this call, keyed by
            // POINTS_ID.
            var byPointsId = new Dictionary<decimal, MapPoint>();
            var rows = Session.Query<DB.Pnthist>().Where(p => p.Isdelete == null || p.Isdelete == false).Fetch(p => p.Points).ToList()
                .Where(p => ValidAt(p.Pntbegindate, p.Enddate, date)).OrderBy(p => p.PnthistId).ToList();
            foreach (var row in rows)
            {
                // Points without any code are skipped and do not appear in the returned
                // dictionary.
                string code = FirstNotEmpty(row.Icaorus6, row.Icaorus5, row.Icaolat6, row.Icaolat5);
                if (code.Length == 0) continue;
                // Coordinates come from the history row, or from the linked POINTS row when the
                // history value is null. When both are null the value is 0.
                double lat = FromSeconds(row.Latitude ?? row.Points?.Latitude);
                double lon = FromSeconds(row.Longitude ?? row.Points?.Longitude);
                // A point is built as an Airport when it has the Isacp flag or its POINTS row is
                // linked to an airport.
                bool isAirport = row.Isacp == true || row.Points?.AirportsId != null;
                MapPoint point = isAirport ? new Airport(Coordinate.FromGeographical(lat, lon)) : new MapPoint(Coordinate.FromGeographical(lat, lon));
                point.Id = row.PnthistId;
                point.PointsId = row.PointsId;
                point.Code = code;
                point.CodeLat = FirstNotEmpty(row.Icaolat6, row.Icaolat5, code);
                point.Name = FirstNotEmpty(row.Namerus, row.Namelat, code);
                point.SignalCode = row.Signalcode;
                point.IsACP = row.Isacp == true;
                point.IsGateWay = row.Isgateway == true;
                point.IsMvl = row.Ismvl == true;
                // The declination is stored in angular seconds, like the coordinates.
                if (row.Magndeviation.HasValue) point.MagneticDeclination = FromSeconds(row.Magndeviation);
                point.Type = isAirport ? FacilityType.Airport : FacilityType.GeoPoint;
                if (row.Pntbegindate.HasValue) point.BeginDate = row.Pntbegindate.Value;
                if (row.Enddate.HasValue) point.EndDate = row.Enddate.Value;
                if (row.Updatedate.HasValue) point.LastUpdate = row.Updatedate.Value;

                // An existing point with the same Id is replaced, so reloading for another date
                // does not duplicate points.
                MapPoint existing = map.FindPoint((decimal?)point.Id);
                if (existing != null)
                    map.Points.Remove(existing);
                map.Points.Add(point);
                // When several history rows share a POINTS_ID, the one with the higher PnthistId
                // wins, because rows are processed in ascending order.
                byPointsId[row.PointsId] = point;
            }
            return byPointsId;
        }

        /// <summary>Трасса из участков по порядку: точки концов участков без повторов</summary>
        private static Airway BuildAirway(List<DB.Airwsegm> segments, Dictionary<decimal, MapPoint> points)
        {
            // For example, segments A-B then B-C give points A, B and C. A closing segment C-A
            // adds no point and no levels.
            Airway airway = new Airway();
            foreach (var s in segments)
            {
                if (s.Segments == null) continue;
                MapPoint p1, p2;
                // A point id missing from the dictionary leaves the variable null.
                points.TryGetValue(s.Segments.Points1Id, out p1);
                points.TryGetValue(s.Segments.Points2Id, out p2);
                // A segment whose first point is unknown is skipped completely, including its
                // levels.
                if (p1 == null) continue;
                if (!airway.Points.Contains(p1)) airway.Points.Add(p1);
                // When the second point is unknown or already on the airway, the segment's levels
                // are not attached.
                if (p2 == null || airway.Points.Contains(p2)) continue;
                airway.Points.Add(p2);
                // эшелоны участка (RULELEVL) - на только что созданный сегмент трассы
                foreach (var r in s.Rulelevls.Where(r => r.Isdelete != true))
                    airway.Parts[airway.Parts.Count - 1].Levels.Add(new LevelRange { MinLevel = (int)(r.Lowlevel ?? 0), MaxLevel = (int)(r.Highlevel ?? 0) });
            }
            // Fewer than two points gives null, which callers treat as no airway.
            return airway.Points.Count > 1 ? airway : null;
        }
        #endregion

        #region SID/STAR
        /// <summary>SID и STAR, действующие на дату, как трассы карты (Id - SID_ID/STAR_ID)</summary>
        public void LoadSidStar(Map map, DateTime date)
        {
            // Points are reloaded and replaced in the map, just as in LoadAirspaceStructure.
            var points = LoadPoints(map, date);
            // SID records are filtered by validity on date in memory. Their segments are filtered
            // only by the deletion flag, not by date.
            foreach (var sid in Session.Query<DB.Sid>().ToList().Where(s => ValidAt(s.Effectdate, s.Expirydate, date)).OrderBy(s => s.SidId))
            {
                decimal id = sid.SidId;
                var segments = Session.Query<DB.Airwsegm>().Where(s => s.SidId == id && (s.Isdelete == null || s.Isdelete == false))
                    .Fetch(s => s.Segments).ToList().OrderBy(s => s.Segmentno).ToList();
                // The SID id, codes and name are passed on to AddSidStar.
                AddSidStar(map, BuildAirway(segments, points), sid.SidId, sid.Icaorus6, sid.Icaolat6, sid.Namerus, sid.Distance);
            }
            foreach (var star in Session.Query<DB.Star>().ToList().Where(s => ValidAt(s.Effectdate, s.Expirydate, date)).OrderBy(s => s.StarId))
            {
                decimal id = star.StarId;
                var segments = Session.Query<DB.Airwsegm>().Where(s => s.StarId == id && (s.Isdelete == null || s.Isdelete == false))
                    .Fetch(s => s.Segments).ToList().OrderBy(s => s.Segmentno).ToList();
                // STARs are handled the same way as SIDs, using STAR_ID.
                AddSidStar(map, BuildAirway(segments, points), star.StarId, star.Icaorus6, star.Icaolat6, star.Namerus, star.Distance);
            }
        }

        private static void AddSidStar(Map map, Airway airway, decimal id, string code, string codeLat, string name, decimal? distance)
        {
            // A null airway, meaning fewer than two points were resolved, is not added.
            if (airway == null) return;
            airway.Id = id;
            airway.Code = FirstNotEmpty(code, codeLat);
            airway.CodeLat = FirstNotEmpty(codeLat, code);
            airway.Name = FirstNotEmpty(name, airway.Code);
            // The airway is added without removing any entry that has the same id.
            map.Airways.Add(airway);
        }

        /// <summary>Идентификатор ВПП аэродрома (по коду лат. или рус.), "" - нет</summary>
        public string GetRunWayId(string airportLat, string airportRus)
        {
            // The Latin code is matched against Icaolat4 and the Russian code against Icaorus4.
            // Airport history records valid now contribute their AirportsId values.
            var aprt = Session.Query<DB.Aprthist>()
                .Where(a => (a.Icaolat4 == airportLat || a.Icaorus4 == airportRus) && (a.Isdelete == null || a.Isdelete == false))
                .ToList().Where(a => ValidAt(a.Portbegindate, a.Enddate, DateTime.Now)).Select(a => a.AirportsId).ToList();
            // у кода может быть несколько записей истории: ВПП ищется у любого из их аэродромов
            var runway = Session.Query<DB.Runway>().Where(r => aprt.Contains(r.AirportsId) && (r.Isdelete == null || r.Isdelete == false))
                .ToList().Where(r => ValidAt(r.Begindate, r.Enddate, DateTime.Now)).OrderBy(r => r.RunwayId).FirstOrDefault();
            // Among runways valid now, the one with the lowest RunwayId is chosen. Formatting with
            // the invariant culture lets GetSidNameByRunWayId and GetStarNameByRunWayId parse the
            // id back; for example 12 gives "12".
            return runway == null ? string.Empty : runway.RunwayId.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>SID с ВПП runwayId, оканчивающаяся в точке pointName ("" - нет)</summary>
        public string GetSidNameByRunWayId(string pointName, string runwayId, string airport)
        {
            // A runway id that is not a number gives an empty result.
            decimal rw;
            if (!decimal.TryParse(runwayId, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out rw))
                return string.Empty;
            foreach (var sid in Session.Query<DB.Sid>().Where(s => s.RunwayId == rw).OrderBy(s => s.SidId).ToList())
            {
                decimal id = sid.SidId;
                // The SID's last segment is the one with the highest Segmentno.
                var last = Session.Query<DB.Airwsegm>().Where(s => s.SidId == id).OrderByDescending(s => s.Segmentno).FirstOrDefault();
                // The first SID whose last segment touches the named point wins, and its Latin
                // code is returned first.
                if (last != null && SegmentHasPoint(last.SegmentsId, pointName))
                    return FirstNotEmpty(sid.Icaolat6, sid.Icaorus6);
            }
            return string.Empty;
        }

        /// <summary>STAR с ВПП runwayId, начинающаяся в точке pointName ("" - нет)</summary>
        public string GetStarNameByRunWayId(string pointName, string runwayId, string airport)
        {
            // Same parsing as for SIDs.
            decimal rw;
            if (!decimal.TryParse(runwayId, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out rw))
                return string.Empty;
            foreach (var star in Session.Query<DB.Star>().Where(s => s.RunwayId == rw).OrderBy(s => s.StarId).ToList())
            {
                decimal id = star.StarId;
                // For a STAR, the first segment (lowest Segmentno) is the one checked.
                var first = Session.Query<DB.Airwsegm>().Where(s => s.StarId == id).OrderBy(s => s.Segmentno).FirstOrDefault();
                if (first != null && SegmentHasPoint(first.SegmentsId, pointName))
                    return FirstNotEmpty(star.Icaolat6, star.Icaorus6);
            }
            return string.Empty;
        }

        private bool SegmentHasPoint(decimal segmentsId, string pointName)
        {
            // A missing segment counts as not containing the point.
            DB.Segment segment = Session.Get<DB.Segment>(segmentsId);
            if (segment == null) return false;
            foreach (decimal pointsId in new[] { segment.Points1Id, segment.Points2Id })
            {
                decimal pid = pointsId;
                // A point matches when any history record for an endpoint's POINTS_ID has
                // pointName in any of its four code columns.
                if (Session.Query<DB.Pnthist>().Any(p => p.PointsId == pid &&
                    (p.Icaolat5 == pointName || p.Icaolat6 == pointName || p.Icaorus5 == pointName || p.Icaorus6 == pointName)))
                    return true;
            }
            return false;
        }

        /// <summary>Идентификатор SID или STAR по имени (лат. или рус.), 0 - нет</summary>
        public int GetSidStarId(string name)
        {
            // SIDs are searched before STARs, so a name used by both returns the SID's id. The
            // decimal id is cast to int.
            if (string.IsNullOrEmpty(name)) return 0;
            var sid = Session.Query<DB.Sid>().Where(s => s.Icaolat6 == name || s.Icaorus6 == name).OrderBy(s => s.SidId).FirstOrDefault();
            if (sid != null) return (int)sid.SidId;
            var star = Session.Query<DB.Star>().Where(s => s.Icaolat6 == name || s.Icaorus6 == name).OrderBy(s => s.StarId).FirstOrDefault();
            return star == null ? 0 : (int)star.StarId;
        }
        #endregion

        #region IDataAccessLayer_RPL
        private static RPLFlight ToRPLFlight(DB.SchedRpl rpl)
        {
            // BeginDate and EndDate take whatever BeginFlights and EndFlights return once the
            // record has been attached.
            RPLFlight flight = new RPLFlight();
            flight.DB_RPLData = rpl;
            flight.WeekDays = rpl.DepDays ?? string.Empty;
            flight.BeginDate = flight.BeginFlights;
            flight.EndDate = flight.EndFlights;
            return flight;
        }

        private IQueryable<DB.SchedRpl> ActualRpls()
        {
            // Base query of RPL records not marked deleted. It stays an IQueryable so callers can
            // add filters that run in the database.
            return Session.Query<DB.SchedRpl>().Where(r => r.Isdelete == null || r.Isdelete == false);
        }

        public List<RPLFlight> GetRPL_CurrentSeason(DateTime ActualDate)
        {
            // When no season covers ActualDate, an empty list is returned.
            DB.Prdrpl season = GetPRDRPL_SeasonAt(ActualDate);
            if (season == null) return new List<RPLFlight>();
            decimal id = season.PrdrplId;
            return ActualRpls().Where(r => r.PrdRplID == id).OrderBy(r => r.RplId).ToList().Select(ToRPLFlight).ToList();
        }

        public List<RPLFlight> GetRPL_SeasonsInterval(DateTime ActualDate, int YearFrom, int YearTo)
        {
            // Seasons are filtered in memory by year. The begin year must be at least YearFrom,
            // and the end year at most YearTo unless the season has no end. A season that starts
            // the year before YearFrom is excluded.
            var seasons = Session.Query<DB.Prdrpl>().Where(p => p.Isdelete == null || p.Isdelete == false).ToList()
                .Where(p => p.Begindate.HasValue && p.Begindate.Value.Year >= YearFrom && (!p.Enddate.HasValue || p.Enddate.Value.Year <= YearTo))
                .Select(p => (decimal?)p.PrdrplId).ToList();
            // The season ids are nullable, matching the nullable PrdRplID they are compared with.
            return ActualRpls().Where(r => seasons.Contains(r.PrdRplID)).OrderBy(r => r.RplId).ToList().Select(ToRPLFlight).ToList();
        }

        public List<RPLFlight> GetRPL_DateInterval(DateTime ActualDate, DateTime DateFrom, DateTime DateTo)
        {
            // Keeps records whose period overlaps DateFrom to DateTo inclusive; a null bound
            // counts as open.
            return ActualRpls().Where(r => (r.FromDate == null || r.FromDate <= DateTo) && (r.UntilDate == null || r.UntilDate >= DateFrom))
                .OrderBy(r => r.RplId).ToList().Select(ToRPLFlight).ToList();
        }

        public List<RPLFlight> GetRPL_ByFilter(RPLFilterOptions Filteroptions)
        {
            // RPLFilter builds the condition text using alias r for SCHED_RPL and alias a for
            // ACFTHIST, matching the SQL below.
            string where = RPLFilter.BuildWhereClauseFromFilter(Filteroptions, "r", "a");
            // The filter is wrapped in parentheses, so an OR inside it cannot override the
            // deletion condition. {r.*} lets NHibernate map the selected columns onto SchedRpl.
            string sql = "SELECT {r.*} FROM PTAPPVD.SCHED_RPL r LEFT JOIN RUSPPVD.ACFTHIST a ON a.ACFTHIST_ID = r.ACFTHIST_ID WHERE (r.ISDELETE IS NULL OR r.ISDELETE = false)"
                + (string.IsNullOrWhiteSpace(where) ? "" : " AND (" + where + ")") + " ORDER BY r.RPL_ID";
            return Session.CreateSQLQuery(sql).AddEntity("r", typeof(DB.SchedRpl)).List<DB.SchedRpl>().Select(ToRPLFlight).ToList();
        }

        /// <summary>Добавляет к РПЛ его маршруты из базы; возвращает их число</summary>
        public int GetRPL_JoinRplRoutes(RPLFlight Rpl)
        {
            // Routes are cleared before they are added, so a repeated call does not duplicate
            // them.
            List<RPLRoute> routes = GetFlightRoutes(Rpl);
            Rpl.ClearRoutes();
            foreach (RPLRoute route in routes)
            {
                route.RPLOwner = Rpl;
                // GetFlightRoutes lists main routes first, so the first main route becomes
                // MainRoute and any later main routes go into RPLRoutes. The returned count
                // includes the main route.
                if (route.IsMainRoute && !Rpl.HasMainRoute)
                    Rpl.MainRoute = route;
                else
                    Rpl.RPLRoutes.Add(route);
            }
            return routes.Count;
        }

        /// <summary>
        /// Маршруты других РПЛ между теми же аэродромами (и через те же шлюзы, если заданы):
        /// (сколько раз встречается, текст маршрута), самые частые первыми.
        /// </summary>
        public List<Tuple<decimal, string>> GetRPLRoute_RoutesFromStatistic(RPLFlight RPL, decimal? PNTHIST_AS_IN_Gate, decimal? PNTHIST_AS_Out_Gate, int MaxRows)
        {
            // A flight without its database record gets an empty list.
            DB.SchedRpl data = RPL.DB_RPLData;
            if (data == null) return new List<Tuple<decimal, string>>();
            decimal dep = data.DepAprthistId, dest = data.DestAprthistId;
            // Routes of every RPL with the same departure and destination airports are counted,
            // this one included, as long as they are not marked deleted and have text.
            var query = Session.Query<DB.SchedRplRoute>().Where(r => r.Rpl.DepAprthistId == dep && r.Rpl.DestAprthistId == dest
                && (r.Isdelete == null || r.Isdelete == false) && r.RouteMsg != null);
            if (PNTHIST_AS_IN_Gate.HasValue) query = query.Where(r => r.GatewayInId == PNTHIST_AS_IN_Gate);
            if (PNTHIST_AS_Out_Gate.HasValue) query = query.Where(r => r.GatewayOutId == PNTHIST_AS_Out_Gate);
            // Texts are grouped after trimming, so "DCT X" and " DCT X " count as one. For
            // example, those two plus one "DCT Y" give (2, "DCT X") then (1, "DCT Y"). Ties are
            // ordered by text, and at most MaxRows entries are returned.
            return query.Select(r => r.RouteMsg).ToList()
                .GroupBy(m => m.Trim()).OrderByDescending(g => g.Count()).ThenBy(g => g.Key).Take(MaxRows)
                .Select(g => new Tuple<decimal, string>(g.Count(), g.Key)).ToList();
        }

        public DB.Prdrpl GetPRDRPL_CurrentSeason()
        {
            return GetPRDRPL_SeasonAt(DateTime.Now);
        }

        public DB.Prdrpl GetPRDRPL_SeasonAt(DateTime ActualDate)
        {
            // When seasons overlap, the one that starts latest wins. A season without a begin date
            // never matches.
            return Session.Query<DB.Prdrpl>().Where(p => (p.Isdelete == null || p.Isdelete == false) && p.Begindate <= ActualDate && (p.Enddate == null || p.Enddate >= ActualDate))
                .OrderByDescending(p => p.Begindate).FirstOrDefault();
        }

        public void GetRpl_JoinAlteranteCrafts(RPLFlight Rpl)
        {
            // A flight without its database record is left unchanged.
            if (Rpl.DB_RPLData == null) return;
            decimal id = Rpl.DB_RPLData.RplId;
            var acftIds = Session.Query<DB.SchedAlternateAcft>().Where(a => a.RplId == id && (a.Isdelete == null || a.Isdelete == false))
                .Select(a => a.AcfthistId).ToList();
            // The list is rebuilt from the database. Aircraft records that are missing, or whose
            // type AircraftType.FindType cannot find, are dropped.
            Rpl.AlternativeCraftTypes.Clear();
            foreach (decimal? acftId in acftIds)
            {
                DB.Acfthist acft = acftId.HasValue ? Session.Get<DB.Acfthist>(acftId.Value) : null;
                if (acft == null) continue;
                AircraftType type = AircraftType.FindType(FirstNotEmpty(acft.TacftType, acft.Icaolat4));
                if (type != null) Rpl.AlternativeCraftTypes.Add(type);
            }
        }

        public void GetRplRoute_JoinAirportsOfTechLanding(RPLRoute Route)
        {
            decimal id = Route.Id;
            // Technical-landing airports are read for the route's own id.
            var aprtIds = Session.Query<DB.SchedPortsTechnical>().Where(p => p.RplRouteId == id && (p.Isdelete == null || p.Isdelete == false))
                .Select(p => p.AprthistId).ToList();
            Route.AirportsOfTechLanding.Clear();
            foreach (decimal? aprtId in aprtIds)
            {
                DB.Aprthist aprt = aprtId.HasValue ? Session.Get<DB.Aprthist>(aprtId.Value) : null;
                // Airports are resolved through Manager.Map by code, so without a map the list
                // stays empty.
                if (aprt == null || Manager.Map == null) continue;
                Airport airport = Manager.Map.FindPoint(AirportCode(aprt)) as Airport;
                if (airport != null) Route.AirportsOfTechLanding.Add(airport);
            }
        }

        public void SaveOrUpdateRPL(RPLFlight RPL)
        {
            // Wraps the single RPL in a list so it is saved in one transaction by the list
            // overload.
            SaveOrUpdateRPL(new List<RPLFlight> { RPL });
        }

        public void SaveOrUpdateRPL(List<RPLFlight> RPLs)
        {
            // All RPLs in the list are saved in one transaction, so one failure rolls back all of
            // them.
            InTransaction(session =>
            {
                foreach (RPLFlight rpl in RPLs)
                {
                    if (rpl.DB_RPLData == null) continue;
                    rpl.DB_RPLData.Updatedate = DateTime.Now;
                    session.SaveOrUpdate(rpl.DB_RPLData);
                    // The flush writes the RPL so that a new record has its RplId before the
                    // routes are pointed at it.
                    session.Flush();
                    foreach (RPLRoute route in rpl.RPLRoutes)
                    {
                        route.DB_RPLRouteSource.RplId = rpl.DB_RPLData.RplId;
                        route.DB_RPLRouteSource.Updatedate = DateTime.Now;
                        session.SaveOrUpdate(route.DB_RPLRouteSource);
                    }
                }
            });
        }

        public void SaveOrUpdateRPLRoute(decimal ID_RPL, List<RPLRoute> Routes)
        {
            InTransaction(session =>
            {
                foreach (RPLRoute route in Routes)
                {
                    // Each route is attached to ID_RPL, whatever it was linked to before.
                    route.DB_RPLRouteSource.RplId = ID_RPL;
                    route.DB_RPLRouteSource.Updatedate = DateTime.Now;
                    session.SaveOrUpdate(route.DB_RPLRouteSource);
                }
            });
        }

        public void SaveOrUpdateRPLRoute(RPLRoute RPLRoute)
        {
            InTransaction(session =>
            {
                // The route keeps whatever RPL id it already has.
                RPLRoute.DB_RPLRouteSource.Updatedate = DateTime.Now;
                session.SaveOrUpdate(RPLRoute.DB_RPLRouteSource);
            });
        }

        /// <summary>PNTHIST_ID точки аэродрома (по APRTHIST_ID), 0 - нет</summary>
        public int GetPntHist_ForAirport(int ID_AprtHist)
        {
            // Starts from the airport history record and uses its AirportsId. An unknown id gives
            // 0.
            DB.Aprthist aprt = Session.Get<DB.Aprthist>((decimal)ID_AprtHist);
            if (aprt == null) return 0;
            decimal airportsId = aprt.AirportsId;
            // The POINTS rows linked to that airport are found first. Among their history records
            // that are not deleted and valid now, the one with the lowest PnthistId is chosen.
            var pointIds = Session.Query<DB.Point>().Where(p => p.AirportsId == airportsId).Select(p => p.PointsId).ToList();
            var hist = Session.Query<DB.Pnthist>().Where(p => pointIds.Contains(p.PointsId) && (p.Isdelete == null || p.Isdelete == false)).ToList()
                .Where(p => ValidAt(p.Pntbegindate, p.Enddate, DateTime.Now)).OrderBy(p => p.PnthistId).FirstOrDefault();
            return hist == null ? 0 : (int)hist.PnthistId;
        }

        public List<RPLRoute> GetFlightRoutes(RPLFlight Rpl)
        {
            if (Rpl.DB_RPLData == null) return new List<RPLRoute>();
            decimal id = Rpl.DB_RPLData.RplId;
            // Main routes come first, then routes in id order. GetRPL_JoinRplRoutes relies on this
            // order to pick MainRoute.
            return Session.Query<DB.SchedRplRoute>().Where(r => r.RplId == id && (r.Isdelete == null || r.Isdelete == false))
                .OrderByDescending(r => r.Ismainroute).ThenBy(r => r.RplRouteId).ToList()
                .Select(r =>
                {
                    // Копия записи маршрута сохраняет идентификатор строки базы
                    RPLRoute route = new RPLRoute(r);
                    // The copy gets the row id and the point and gateway references, so saving it
                    // later updates the same row instead of inserting a new one.
                    route.DB_RPLRouteSource.RplRouteId = r.RplRouteId;
                    route.DB_RPLRouteSource.PnthistIn = r.PnthistIn;
                    route.DB_RPLRouteSource.PnthistOut = r.PnthistOut;
                    route.DB_RPLRouteSource.Gateway_IN = r.Gateway_IN;
                    route.DB_RPLRouteSource.Gateway_OUT = r.Gateway_OUT;
                    route.DB_RPLRouteSource.GatewayInId = r.GatewayInId;
                    route.DB_RPLRouteSource.GatewayOutId = r.GatewayOutId;
                    return route;
                }).ToList();
        }

        public DB.Airlhist GetAirCompany(string AirlineCode)
        {
            // Follows the same lookup pattern as FindAprthistId. The code may be Latin or Russian,
            // a record valid now is preferred, and otherwise any match is used.
            if (string.IsNullOrEmpty(AirlineCode)) return null;
            var list = Session.Query<DB.Airlhist>().Where(a => (a.Icaolat3 == AirlineCode || a.Icaorus3 == AirlineCode) && (a.Isdelete == null || a.Isdelete == false)).ToList();
            return list.FirstOrDefault(a => ValidAt(a.Airlbegindate, a.Enddate, DateTime.Now)) ?? list.FirstOrDefault();
        }

        public List<RPLFile> RPLFile_LoadNonProcessedRPLFiles()
        {
            // Files whose status is null or 0 and that are not marked deleted are returned in id
            // order, each wrapped in an RPLFile.
            return Session.Query<DB.SchedRplFile>().Where(f => (f.Filestatus == null || f.Filestatus == 0) && (f.Isdelete == null || f.Isdelete == false))
                .OrderBy(f => f.RplFilesId).ToList().Select(f => new RPLFile(f)).ToList();
        }

        /// <summary>
        /// Число вылетов рейса (тот же позывной и аэродромы) от начала действия его записей до
        /// окончания периода данного РПЛ.
        /// </summary>
        public int CountTotalRPLFlyOrders(RPLFlight RPLFlight)
        {
            // Counts flight days over all records with the same flight code and airports, for
            // which DepDays marks the day as flying.
            DB.SchedRpl data = RPLFlight.DB_RPLData;
            if (data == null) return 0;
            string code = data.FlightCode;
            decimal dep = data.DepAprthistId, dest = data.DestAprthistId;
            DateTime until = RPLFlight.EndFlights;
            int count = 0;
            foreach (var r in ActualRpls().Where(r => r.FlightCode == code && r.DepAprthistId == dep && r.DestAprthistId == dest).ToList())
            {
                // A record without a start date is not counted.
                if (!r.FromDate.HasValue) continue;
                // The end is the earlier of the record's UntilDate and this RPL's EndFlights. For
                // example, a seven-day window with DepDays "1010100" adds 3.
                DateTime end = r.UntilDate.HasValue && r.UntilDate.Value < until ? r.UntilDate.Value : until;
                for (DateTime d = r.FromDate.Value.Date; d <= end.Date; d = d.AddDays(1))
                    if (FliesOn(r.DepDays, d)) count++;
            }
            return count;
        }

        public decimal GetAirportHistID(string AirportCode)
        {
            // Returns 0 when no airport matches the code.
            return FindAprthistId(AirportCode, DateTime.Now) ?? 0;
        }

        public decimal GetPointHistID(string PointCode)
        {
            if (string.IsNullOrEmpty(PointCode)) return 0;
            // The code may match any of the four code columns.
            var list = Session.Query<DB.Pnthist>().Where(p => (p.Icaorus5 == PointCode || p.Icaorus6 == PointCode || p.Icaolat5 == PointCode || p.Icaolat6 == PointCode)
                && (p.Isdelete == null || p.Isdelete == false)).ToList();
            // A record valid now is preferred, otherwise the first match; 0 means not found.
            var found = list.FirstOrDefault(p => ValidAt(p.Pntbegindate, p.Enddate, DateTime.Now)) ?? list.FirstOrDefault();
            return found == null ? 0 : found.PnthistId;
        }
        #endregion
    }
}

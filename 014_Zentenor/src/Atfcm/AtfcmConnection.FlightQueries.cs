/*
 * Finds the flights entering a given sector within a time window from one of three plan sources:
 * tactical, strategic or archived. The three select methods differ only in the SQL they pass to
 * selectFlights. That method binds the sector and window, runs the query on the shared session,
 * and maps each row to a Flight. On failure it logs the error and returns null, so callers must
 * tell null, meaning failure, from an empty list, meaning no flights.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ZENDALOR;

namespace Atfcm {
    public partial class AtfcmConnection {

        #region Выборка потоков из тактических, стратегических и архивных планов
        // Flights that enter the sector (route component with SECTOR_IN_ID = sector) at a point time
        // inside the window, one Flight per plan, ordered by that entry time.
        private const string _sqlTactic = @"SELECT p.PLANS_ID, p.ACFT_IDENT, p.REGNO, p.DEPDATETIME, MIN(r.POINTTIME) AS time_in
 FROM PTAPPVD.PLANS_TACTIC p JOIN PTAPPVD.ROUTECOMP_TACTIC r ON r.PLANS_ID = p.PLANS_ID
 WHERE r.SECTOR_IN_ID = :sectorId AND r.POINTTIME BETWEEN :intervalBegin AND :intervalEnd AND p.ISDELETE = 0
 GROUP BY p.PLANS_ID, p.ACFT_IDENT, p.REGNO, p.DEPDATETIME ORDER BY time_in";
        /// <summary>
        /// Same query shape as _sqlTactic, but over the strategic plan and route tables.
        /// </summary>
        private const string _sqlStrateg = @"SELECT p.PLANS_ID, p.ACFT_IDENT, p.REGNO, p.DEPDATETIME, MIN(r.POINTTIME) AS time_in
 FROM PTAPPVD.PLANS_STRATEG p JOIN PTAPPVD.ROUTECOMP_STRATEG r ON r.PLANS_ID = p.PLANS_ID
 WHERE r.SECTOR_IN_ID = :sectorId AND r.POINTTIME BETWEEN :intervalBegin AND :intervalEnd AND p.ISDELETE = 0
 GROUP BY p.PLANS_ID, p.ACFT_IDENT, p.REGNO, p.DEPDATETIME ORDER BY time_in";
        // archived plans keep the id of their tactical plan (PLANSID), whose route components stay
        private const string _sqlArchive = @"SELECT a.PLANARCH_ID, a.ACFT_IDENT, a.REGNO, a.FLY_DATE, MIN(r.POINTTIME) AS time_in
 FROM RUSPPVD.PLANARCH a JOIN PTAPPVD.ROUTECOMP_TACTIC r ON r.PLANS_ID = a.PLANSID
 WHERE r.SECTOR_IN_ID = :sectorId AND r.POINTTIME BETWEEN :intervalBegin AND :intervalEnd AND a.ISDELETE = 0
 GROUP BY a.PLANARCH_ID, a.ACFT_IDENT, a.REGNO, a.FLY_DATE ORDER BY time_in";

        /// <summary>
        /// The result is both stored in the ref argument and returned, so both hold the same list,
        /// or null on failure.
        /// </summary>
        private List<Flight> selectFromTactic(decimal SectorId, DateTime intervalBegin, DateTime intervalEnd, ref List<Flight> result) {
            return result = selectFlights(_sqlTactic, SectorId, intervalBegin, intervalEnd);
        }

        private List<Flight> selectFromStrateg(decimal SectorId, DateTime intervalBegin, DateTime intervalEnd, ref List<Flight> result) {
            return result = selectFlights(_sqlStrateg, SectorId, intervalBegin, intervalEnd);
        }

        /// <summary>
        /// For archive rows, Id holds PLANARCH_ID and DepartureTime holds FLY_DATE.
        /// </summary>
        private List<Flight> selectFromArchive(decimal SectorId, DateTime intervalBegin, DateTime intervalEnd, ref List<Flight> result) {
            return result = selectFlights(_sqlArchive, SectorId, intervalBegin, intervalEnd);
        }

        /// <summary>
        /// Null (and a log record) when the query fails, as GetSectorLoads does.
        /// </summary>
        private List<Flight> selectFlights(string sql, decimal SectorId, DateTime intervalBegin, DateTime intervalEnd) {
            try {
                // The parameter names must match the :sectorId, :intervalBegin and :intervalEnd
                // markers, and BETWEEN includes both ends of the window.
                IList rows = _session.CreateSQLQuery(sql)
                    .SetDecimal("sectorId", SectorId)
                    .SetDateTime("intervalBegin", intervalBegin)
                    .SetDateTime("intervalEnd", intervalEnd)
                    .List();
                List<Flight> flights = new List<Flight>();
                // Each row is an object array in select order: id, ident, registration, departure
                // time, entry time.
                foreach (object[] row in rows) {
                    Flight f = new Flight();
                    // Convert.ToDecimal accepts whatever numeric type the driver returns for the
                    // id.
                    f.Id = Convert.ToDecimal(row[0]);
                    f.Number = row[1] as string;
                    // The type checks skip database nulls, which leaves those Flight fields at
                    // their defaults.
                    if (row[2] is string) f.RegNumber = (string)row[2];
                    if (row[3] is DateTime) f.DepartureTime = (DateTime)row[3];
                    if (row[4] is DateTime) f.TimeIn = (DateTime)row[4];
                    flights.Add(f);
                }
                // The session is cleared only after a successful read; a failing query skips this
                // line.
                _session.Clear();
                return flights;
            } catch (Exception ex) {
                // The log entry names the sector id, and the null return tells the caller the
                // query failed.
                BaseCommonLibrary.Utils.Log.Add("Ошибка запроса потоков сектора с id=" + SectorId.ToString(), ex);
                return null;
            }
        }
        #endregion
    }
}

/*
 * Reads flight data through one NHibernate session that sits in a static field and is shared by
 * every instance. Each public query first checks that session and, if it is null, calls open().
 * open() creates the session and publishes the instance that opened it in Current. A failed open
 * is logged and makes the query return null. GetFlightsInSectorWithInterval picks a data source by
 * how far the window start lies from now. GetSectorLoads turns a stored-function result into one
 * load count per time slot of a day.
 */
using System;
using System.Collections.Generic;
using BaseCommonLibrary;
using Zentenor.Navigation;
using Zentenor.Navigation.NHibernateModel;
using ZENDALOR;

namespace Atfcm {
    public partial class AtfcmConnection : IAtfcmConnection {
        public static AtfcmConnection Current;
        private static NHibernate.ISession _session;

        #region Открытие соединения с БД
        /// <summary>
        /// Returns the new session, or logs the exception and returns null. Progress messages are
        /// shown only when a default progress handler exists.
        /// </summary>
        private NHibernate.ISession open() {
            try {

                Devart.Data.Oracle.OracleUtils.OracleClientCompatible = true;
                if ((ShowProgressHandler.Default != null)) ShowProgressHandler.DefaultUpdate(-1, "Подключение...", 1);
                _session = SessionHelper.OpenSession;
                if ((ShowProgressHandler.Default != null)) ShowProgressHandler.DefaultUpdate(-1, "Подключен", 1);
                Current = this;
            } catch (Exception ex) {
                Utils.Log.Add("Ошибка подключения к БД(Atfcm)", ex);
                return null;
            }
            return _session;
        }
        #endregion

        #region Получение потоков за интервал
        public List<Flight> GetFlightsInSectorWithInterval(decimal SectorId, DateTime intervalBegin, DateTime intervalEnd) {
            if ((_session == null) && (open() == null)) return null;
            List<Flight> result = null;

            // Negative when intervalBegin is earlier than the current local time.
            TimeSpan intervalFrom_now = intervalBegin - DateTime.Now;

            // A window that starts within five days from now is read from tactical data; one that
            // starts in the past goes on to the archive branch below.
            if ((intervalFrom_now >= TimeSpan.Zero) && (intervalFrom_now <= TimeSpan.FromDays(5))) {
                result = selectFromTactic(SectorId,intervalBegin, intervalEnd, ref result);
                return result;
            }
            // The start is more than five days ahead but no later than six months from now, so
            // strategic data is read. A start exactly six months ahead matches here, before the
            // null branch further down.
            if ((intervalFrom_now > TimeSpan.FromDays(5)) && (intervalBegin <= DateTime.Now.AddMonths(6))) {
                result = selectFromStrateg(SectorId, intervalBegin, intervalEnd, ref result);
                return result;
            }
            if ((intervalBegin < DateTime.Now)) {
                result = selectFromArchive(SectorId, intervalBegin, intervalEnd, ref result);
                return result;}
            if ((intervalBegin >= DateTime.Now.AddMonths(6))) {
                result = null;
                return result;
            }
                return result;
        }
        #endregion


        public List<int> GetSectorLoads(decimal SectorId, DateTime date, TimeSpan loadsStep) {
            if ((_session == null) && (open() == null)) return null;

            List<int> result = new List<int>();
            // Days in loadsStep are dropped: 1 h 30 min gives 90, and 1 day 1 h gives 60.
            int loadsStepMinutes = loadsStep.Hours * 60 + loadsStep.Minutes;

            string strSQL = @"SELECT NBR_00 sector_load, 
 NBR_01 interval_in_min 
 FROM TABLE(PKG_OPVD_ALL_STAGES.GETSECTORLOADS_TBL(:sectorId,TO_DATE(:loadDate,'dd.mm.yy'), :loadsStep))" +
 "ORDER BY chr_00,nbr_01";
            try {
                System.Collections.IList ret = _session.CreateSQLQuery(strSQL)
                    .SetDecimal("sectorId", SectorId)
                    .SetString("loadDate", date.ToString("d"))
                    .SetInt32("loadsStep", loadsStepMinutes)
                    .List();
                int ii = 0;
                // Walks every slot start from minute 0 to 1439, so a 60-minute step yields 24
                // entries. The query sorts the rows, and they are consumed in order. A row whose
                // minute column equals the current slot fills it, and any slot without a matching
                // row gets 0.
                for (int i = 0; i < 60 * 24; i += loadsStepMinutes) {
                    if ((ii < ret.Count) && ((decimal)((object[])ret[ii])[1] == i)) {
                        result.Add((int)(decimal)((object[])ret[ii])[0]);
                        ii++;
                    } else result.Add(0);
                }
                // Empties the shared session's cache after the rows have been read.
                _session.Clear();

            } catch (Exception ex) {
                Utils.Log.Add("Ошибка запроса загрузки сектора с id="+ SectorId.ToString(), ex);
                return null;
            }
            return result;
        }

    }
}

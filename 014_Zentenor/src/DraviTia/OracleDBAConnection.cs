/*
 * Wraps one Devart OracleConnection and loads reference data from it through SQL text fixed inside
 * each method, returning single ints or lists of ints, strings and ElementStat objects. Open sets
 * the connection string, falling back to the NHibernate configuration, and has to be called first,
 * because every loader builds its OracleCommand on the shared _connection as it stands. Each
 * loader runs its query, reads the rows one by one and converts columns with GetDecimalAsInt32 and
 * GetString, which turn DBNull into 0 or an empty string. An exception inside a loader stops it,
 * and the value or list built so far is returned. Dispose closes and releases the connection once,
 * and setting ProcessState raises StateChanged.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Devart.Data.Oracle;
using System.Data;



namespace DraviTia
{
    /// <summary>
    /// Owns _connection for its whole life: the connection is created with the object and is closed
    /// and disposed only by Dispose(true).
    /// </summary>
    public class OracleDBAConnection : IDisposable
    {
        #region Public Methods
        public OracleDBAConnection()
        {
        }
        #endregion

        #region Event Realization
        /// <summary>
        /// Listeners receive EventArgs.Empty and have to read ProcessState to learn the new value.
        /// </summary>
        public event EventHandler StateChanged;

        /// <summary>
        /// The State argument is not forwarded; the event carries only the sender.
        /// </summary>
        protected void RaiseChangedEvent(string State)
        {
            // With no subscribers the delegate field is null, and invoking it would throw
            // NullReferenceException.
            if (!Object.ReferenceEquals(null, StateChanged))
            {
                StateChanged(this, System.EventArgs.Empty);
            }
        }
        #endregion

        #region Attribute
        // Cache CultureInfo
        protected static CultureInfo _culture = CultureInfo.CreateSpecificCulture("en-US");

        /// <summary>
        /// Set once by Dispose in either mode and never cleared, so Connection throws from then on
        /// and a second Dispose call does nothing.
        /// </summary>
        protected bool _disposed = false;

        /// <summary>
        /// Created unopened when the object is constructed, so it exists even if Open is never
        /// called.
        /// </summary>
        protected OracleConnection _connection = new OracleConnection();

        /// <summary>
        /// Backing field for ProcessState; it stays null until the setter is first used.
        /// </summary>
        protected string _processState;
        #endregion

        #region Properties
        /// <summary>
        /// Guarded accessor: after Dispose it throws ObjectDisposedException instead of handing out
        /// a released connection, but the loaders in this class use _connection directly and skip
        /// this check.
        /// </summary>
        public OracleConnection Connection
        {
            get
            {
                if (_disposed == true)
                    throw new ObjectDisposedException("this");
                else
                    return this._connection;
            }
        }
        /// <summary>
        /// Текущее состояние обработки данных
        /// </summary>
        public string ProcessState
        {
            get
            {
                return _processState;
            }
            // The value is stored before the event fires, so a handler that reads ProcessState
            // already sees the new text.
            set
            {
                _processState = value;
                RaiseChangedEvent(_processState);
            }
        }
        #endregion
        #region Methods

        /// <summary>
        /// Returns true only when the connection state is Open after the attempts, so a caller can
        /// branch on the result instead of catching exceptions.
        /// </summary>
        public bool Open(string connStr)
        {
            // Only the empty string picks the configured connection string; null is not equal to
            // string.Empty and is assigned to ConnectionString unchanged.
            if (connStr == string.Empty)
            {
                // the database of hibernate.cfg.xml, which the NHibernate sessions use too
                _connection.ConnectionString = Zentenor.Navigation.NHibernateModel.SessionHelper.Configuration.GetProperty(NHibernate.Cfg.Environment.ConnectionString);
            }
            else
                _connection.ConnectionString = connStr;
            try
            {
                _connection.Open();
            }
            catch (Exception e)
            {
                // On any failure of the first open, the configured data source is tried; only an
                // exception from this second attempt is logged, the first one is dropped.
                try
                {
                    _connection.ConnectionString = Zentenor.Navigation.NHibernateModel.SessionHelper.Configuration.GetProperty(NHibernate.Cfg.Environment.ConnectionString);
                    _connection.Open();
                }
                catch (Exception exc)
                {
                    BaseCommonLibrary.Utils.Log.Add(exc);
                }
            }

            // Checked after both attempts, so a second attempt that succeeds still gives true, and
            // a failure that was only logged gives false.
            return (_connection.State == ConnectionState.Open);
        }

        /// <summary>
        /// Finalizer path: Dispose(false) skips the Close and Dispose of _connection and only marks
        /// the object as disposed.
        /// </summary>
        ~OracleDBAConnection()
        {
            Dispose(false);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// ReleaseManaged true closes and disposes the connection; false only sets _disposed.
        /// Either way the work runs once, because _disposed guards the whole body.
        /// </summary>
        public void Dispose(bool ReleaseManaged)
        {
            if (_disposed == false)
            {
                // Holds the connection object's lock while closing and disposing, so code that
                // also locks _connection cannot run in the middle of that step.
                lock (this._connection)
                {
                    if (ReleaseManaged == true)
                    {
                        this._connection.Close();
                        // Собираем мусор
                        this._connection.Dispose();
                    }
                }
                // Set outside the lock and after the release, so the flag turns true only once the
                // connection has been handled.
                _disposed = true;
            }
        }

        /// <summary>
        /// Public disposal: releases the connection and removes the object from the finalization
        /// queue, so the finalizer will not run afterwards.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Reads the VALUE column of every returned row and keeps only the last one. With rows 3
        /// and 5 the result is 5, and with no rows or on any exception it is 0.
        /// </summary>
        public int LoadAkData(string _query)
        {
            int pri_count = 0;
            string _sql;
            _sql = _query;

            try
            {
                OracleCommand myCMD = new OracleCommand(_sql, _connection);
                OracleDataReader myReader;

                myReader = myCMD.ExecuteReader();

                // Each pass overwrites pri_count, so earlier rows do not add up.
                while (myReader.Read())
                {
                    pri_count = GetDecimalAsInt32(myReader, "VALUE");
                }
            }
            catch (Exception e)
            {
            }
            return pri_count;
        }

        /// <summary>
        /// Like LoadAkData, but it reads column 0 by position, not by name, so the query's first
        /// column must hold the number.
        /// </summary>
        public int RunFunc(string _query)
        {
            int result = 0;
            string _sql;
            _sql = _query;

            try
            {
                OracleCommand myCMD = new OracleCommand(_sql, _connection);
                OracleDataReader myReader;

                myReader = myCMD.ExecuteReader();

                // The last row wins; no rows or an exception leave result at 0.
                while (myReader.Read())
                {
                    object val = myReader.GetValue(0);
                    // The value must be a boxed decimal. Anything else makes the as-cast yield
                    // null, and the int cast then throws InvalidOperationException, which the
                    // catch below absorbs. A DBNull in column 0 takes the same path.
                    result = (int)(val as decimal?);                    
                }
            }
            catch (Exception e)
            {
            }
            return result;
        }

        /// <summary>
        /// Maps DBNull to default(T), such as 0, null or false, and otherwise unboxes directly. The
        /// boxed type must match T exactly: a decimal column read with T = int throws
        /// InvalidCastException.
        /// </summary>
        public T GetValue<T>(OracleDataReader reader, string prmName)
        {
            object ordinal = reader[prmName];
            if (ordinal == DBNull.Value)
                return default(T);
            else
                return (T)ordinal;
        }

        /// <summary>
        /// Turns DBNull into an empty string, so callers never get null from a NULL column. A
        /// non-string column value throws InvalidCastException.
        /// </summary>
        public string GetString(OracleDataReader reader, string prmName)
        {
            object ordinal = reader[prmName];
            if (ordinal == DBNull.Value)
                return string.Empty;
            else
                return (string)ordinal;
        }

        /// <summary>
        /// NULL becomes 0. Otherwise the boxed decimal is cast to int: 42m gives 42, and the
        /// decimal-to-int conversion drops the fraction toward zero, so 7.9m gives 7. Values
        /// outside the int range throw OverflowException, and a column that is not decimal throws
        /// InvalidOperationException through the null from as.
        /// </summary>
        public int GetDecimalAsInt32(OracleDataReader reader, string prmName)
        {
            object val = reader[prmName];
            if (val == DBNull.Value)
                return 0;
            else
                return (int)(val as decimal?);
        }

        /// <summary>
        /// NULL gives DateTime.MinValue, so callers compare against MinValue instead of testing for
        /// null. For non-null values the column is read a second time and unboxed as DateTime.
        /// </summary>
        public DateTime GetDateTime(OracleDataReader reader, string prmName)
        {
            object ordinal = reader[prmName];
            if (ordinal == DBNull.Value)
                // Если полученная дата не определена - вернем дату типа DateTime.MinValue
                return System.DateTime.MinValue;
            else
                return (System.DateTime)reader[prmName];
        }

        /// <summary>
        /// Returns the A_ID of every matching row in the order Oracle delivers them, since the
        /// query has no ORDER BY; duplicates are kept.
        /// </summary>
        public List<int> LoadAkId(string _query)
        {
            List<int> ak_id = new List<int>();

            string _sql;
            // The three OR branches match ranges whose begin lies inside the window, ranges that
            // cover the whole window, and ranges whose end lies inside it, so any overlap
            // qualifies. The date literals are strings that Oracle converts using the session's
            // date format. The subquery limits results to H_ID values in non-deleted planarch rows
            // within the same window.
            _sql = "select A_ID as VALUE from VCSR_AK_RANGE where  (    (H_BGD >= '01.01.06' AND H_BGD <= '31.01.06') OR (H_BGD <= '01.01.06' AND H_END >= '31.01.06') OR (H_END >= '01.01.06' AND H_END <= '31.01.06') )  AND H_ID IN (select distinct planarch.calc_airlhist_id from planarch where planarch.FLY_DATE BETWEEN '01.01.06' AND '31.01.06' and planarch.isdelete=0 )";
            try
            {
                OracleCommand myCMD = new OracleCommand(_sql, _connection);
                OracleDataReader myReader;

                myReader = myCMD.ExecuteReader();

                while (myReader.Read())
                {
                    int pri_id = GetDecimalAsInt32(myReader, "VALUE");
                    ak_id.Add(pri_id);
                }
            }
            catch (Exception e)
            {
            }
            return ak_id;
        }

        /// <summary>
        /// Same window and filters as LoadAkId, but it returns H_NMRUS strings, with NULL read as
        /// an empty string. Its subquery matches H_ID against arch_airlhist_id rather than
        /// calc_airlhist_id.
        /// </summary>
        public List<string> LoadAkName(string _query)
        {
            List<string> ak_id = new List<string>();

            string _sql;
            _sql = "select H_NMRUS as VALUE from VCSR_AK_RANGE where  (    (H_BGD >= '01.01.06' AND H_BGD <= '31.01.06') OR (H_BGD <= '01.01.06' AND H_END >= '31.01.06') OR (H_END >= '01.01.06' AND H_END <= '31.01.06') )  AND H_ID IN (select distinct planarch.arch_airlhist_id from planarch where planarch.FLY_DATE BETWEEN '01.01.06' AND '31.01.06' and planarch.isdelete=0 )";
            try
            {
                OracleCommand myCMD = new OracleCommand(_sql, _connection);
                OracleDataReader myReader;

                myReader = myCMD.ExecuteReader();

                while (myReader.Read())
                {
                    string pri_id = GetString(myReader, "VALUE");
                    ak_id.Add(pri_id);
                }
            }
            catch (Exception e)
            {
            }
            return ak_id;
        }

        /// <summary>
        /// Same query shape as LoadAkName, returning the H_ICLATCOD column.
        /// </summary>
        public List<string> LoadAkName3En(string _query)
        {
            List<string> ak_id = new List<string>();

            string _sql;
            _sql = "select H_ICLATCOD as VALUE from VCSR_AK_RANGE where  (    (H_BGD >= '01.01.06' AND H_BGD <= '31.01.06') OR (H_BGD <= '01.01.06' AND H_END >= '31.01.06') OR (H_END >= '01.01.06' AND H_END <= '31.01.06') )  AND H_ID IN (select distinct planarch.arch_airlhist_id from planarch where planarch.FLY_DATE BETWEEN '01.01.06' AND '31.01.06' and planarch.isdelete=0 )";
            try
            {
                OracleCommand myCMD = new OracleCommand(_sql, _connection);
                OracleDataReader myReader;

                myReader = myCMD.ExecuteReader();

                while (myReader.Read())
                {
                    string pri_id = GetString(myReader, "VALUE");
                    ak_id.Add(pri_id);
                }
            }
            catch (Exception e)
            {
            }
            return ak_id;
        }

        /// <summary>
        /// Same query shape as LoadAkName, returning the H_ICRUSCOD column.
        /// </summary>
        public List<string> LoadAkName3Rus(string _query)
        {
            List<string> ak_id = new List<string>();

            string _sql;
            _sql = "select H_ICRUSCOD as VALUE from VCSR_AK_RANGE where  (    (H_BGD >= '01.01.06' AND H_BGD <= '31.01.06') OR (H_BGD <= '01.01.06' AND H_END >= '31.01.06') OR (H_END >= '01.01.06' AND H_END <= '31.01.06') )  AND H_ID IN (select distinct planarch.arch_airlhist_id from planarch where planarch.FLY_DATE BETWEEN '01.01.06' AND '31.01.06' and planarch.isdelete=0 )";
            try
            {
                OracleCommand myCMD = new OracleCommand(_sql, _connection);
                OracleDataReader myReader;

                myReader = myCMD.ExecuteReader();

                while (myReader.Read())
                {
                    string pri_id = GetString(myReader, "VALUE");
                    ak_id.Add(pri_id);
                }
            }
            catch (Exception e)
            {
            }
            return ak_id;
        }

        /// <summary>
        /// Each row becomes one ElementStat: A_ID as the id, A_NMRUS second, an empty string third,
        /// then H_ICRUS and H_ICLAT.
        /// </summary>
        public List<ElementStat> LoadAirports(string _query)
        {
            List<ElementStat> ts = new List<ElementStat>();

            string _sql;
            // The UNION joins departure and FACTDEST history ids and removes duplicates between
            // the two lists. H_ID is selected but never read below.
            _sql = "select H_ID, A_ID as VALUE, A_NMRUS AS VALUE1, H_ICRUS AS VALUE2, H_ICLAT AS VALUE3 from VCSR_AIRPORTS where H_ID IN ( select distinct (planarch.DEP_aprthist_id) from planarch where planarch.fly_date between '01.01.06' AND '31.01.06'union select distinct (planarch.FACTDEST_aprthist_id) from planarch where planarch.fly_date between '01.01.06' AND '31.01.06' )";
            try
            {
                OracleCommand myCMD = new OracleCommand(_sql, _connection);
                OracleDataReader myReader;

                myReader = myCMD.ExecuteReader();

                while (myReader.Read())
                {
                    int pri_id = GetDecimalAsInt32(myReader, "VALUE");
                    string pri_nmrus = GetString(myReader, "VALUE1");
                    string pri_icrus = GetString(myReader, "VALUE2");
                    string pri_iclat = GetString(myReader, "VALUE3");

                    // The third constructor slot gets an empty string because this query has no
                    // value for it.
                    ElementStat tsElement = new ElementStat(pri_id, pri_nmrus, "", pri_icrus, pri_iclat);
                    ts.Add(tsElement);
                }
            }
            catch (Exception e)
            {
            }
            return ts;
        }

        /// <summary>
        /// Reads firs rows filtered by states_id and by an excluded icaorus4 value, and fills all
        /// five ElementStat slots in select order: id, namerus, namelat, ICAORUS4, icaolat4.
        /// </summary>
        public List<ElementStat> LoadRCs(string _query)
        {
            List<ElementStat> ts = new List<ElementStat>();

            string _sql;
            _sql = "select firs_id as VALUE, namerus AS VALUE1, namelat AS VALUE2, ICAORUS4 AS VALUE3, icaolat4 AS VALUE4 from firs where firs.states_id=94  and not icaorus4='УАУА'";
            try
            {
                OracleCommand myCMD = new OracleCommand(_sql, _connection);
                OracleDataReader myReader;

                myReader = myCMD.ExecuteReader();

                while (myReader.Read())
                {
                    int pri_id = GetDecimalAsInt32(myReader, "VALUE");
                    string pri_nmrus = GetString(myReader, "VALUE1");
                    string pri_nmlat = GetString(myReader, "VALUE2");
                    string pri_icrus = GetString(myReader, "VALUE3");
                    string pri_iclat = GetString(myReader, "VALUE4");


                    ElementStat tsElement = new ElementStat(pri_id, pri_nmrus, pri_nmlat, pri_icrus, pri_iclat);

                    ts.Add(tsElement);
                }
            }
            catch (Exception e)
            {
            }
            return ts;
        }

        /// <summary>
        /// Reads zc rows with the same column layout and slot order as LoadRCs, filtered by
        /// states_id and by expirydate against a fixed date string.
        /// </summary>
        public List<ElementStat> LoadZCs(string _query)
        {
            List<ElementStat> ts = new List<ElementStat>();

            string _sql;
            _sql = "select zc_id as VALUE, namerus AS VALUE1, namelat AS VALUE2, icaorus4 AS VALUE3, icaolat4 AS VALUE4 from zc where states_id=94 and expirydate > = '01.01.06'";
            try
            {
                OracleCommand myCMD = new OracleCommand(_sql, _connection);
                OracleDataReader myReader;

                myReader = myCMD.ExecuteReader();

                while (myReader.Read())
                {
                    int pri_id = GetDecimalAsInt32(myReader, "VALUE");
                    string pri_nmrus = GetString(myReader, "VALUE1");
                    string pri_nmlat = GetString(myReader, "VALUE2");
                    string pri_icrus = GetString(myReader, "VALUE3");
                    string pri_iclat = GetString(myReader, "VALUE4");


                    ElementStat tsElement = new ElementStat(pri_id, pri_nmrus, pri_nmlat, pri_icrus, pri_iclat);

                    ts.Add(tsElement);
                }
            }
            catch (Exception e)
            {
            }
            return ts;
        }

        /// <summary>
        /// Same filter as LoadAkId, but it also reads H_NMRUS, H_ICRUSCOD and H_ICLATCOD into one
        /// ElementStat per row, with the third slot left empty.
        /// </summary>
        public List<ElementStat> LoadAks(string _query)
        {
            
                List<ElementStat> ts = new List<ElementStat>();

                string _sql;
                _sql = "select A_ID as VALUE, H_NMRUS AS VALUE1, H_ICRUSCOD AS VALUE2, H_ICLATCOD AS VALUE3 from VCSR_AK_RANGE where  (    (H_BGD >= '01.01.06' AND H_BGD <= '31.01.06') OR (H_BGD <= '01.01.06' AND H_END >= '31.01.06') OR (H_END >= '01.01.06' AND H_END <= '31.01.06') )  AND H_ID IN (select distinct planarch.calc_airlhist_id from planarch where planarch.FLY_DATE BETWEEN '01.01.06' AND '31.01.06' and planarch.isdelete=0 )";
                try
                {
                    OracleCommand myCMD = new OracleCommand(_sql, _connection);
                    // The console lines around ExecuteReader mark when the query starts and when
                    // Oracle returns the reader. If the query throws, the Done line never prints.
                    Console.WriteLine("VCSR_AK_RANGE");
                    OracleDataReader myReader;

                    myReader = myCMD.ExecuteReader();
                    Console.WriteLine("VCSR_AK_RANGE Done");
                    while (myReader.Read())
                    {
                        int pri_id = GetDecimalAsInt32(myReader, "VALUE");
                        string pri_nmrus = GetString(myReader, "VALUE1");
                        string pri_icrus = GetString(myReader, "VALUE2");
                        string pri_iclat = GetString(myReader, "VALUE3");

                        ElementStat tsElement = new ElementStat(pri_id, pri_nmrus, "", pri_icrus, pri_iclat);
                        ts.Add(tsElement);
                    }
                }
                catch (Exception e)
                {
                }
                return ts;
            
        }

        /// <summary>
        /// Reads every town row whose isdelete is not 1 into (id, namerus, namelat, "", ""). The
        /// aliases are numbered out of select order, so reads go by alias name.
        /// </summary>
        public List<ElementStat> LoadCitys(string _query)
        {
            List<ElementStat> ts = new List<ElementStat>();

            string _sql;
            _sql = "select town_id AS VALUE1,namelat AS VALUE3,namerus VALUE2 from town where not isdelete=1";
            try
            {
                OracleCommand myCMD = new OracleCommand(_sql, _connection);
                OracleDataReader myReader;

                myReader = myCMD.ExecuteReader();

                while (myReader.Read())
                {
                    // Here pri_icrus holds namelat from VALUE3, not an ICAO column.
                    int pri_id = GetDecimalAsInt32(myReader, "VALUE1");
                    string pri_nmrus = GetString(myReader, "VALUE2");
                    string pri_icrus = GetString(myReader, "VALUE3");


                    ElementStat tsElement = new ElementStat(pri_id, pri_nmrus, pri_icrus, "", "");
                    ts.Add(tsElement);
                }
            }
            catch (Exception e)
            {
            }
            return ts;
        }

        /// <summary>
        /// Same mapping as LoadCitys, applied to states rows whose namerus does not contain the
        /// excluded pattern.
        /// </summary>
        public List<ElementStat> LoadCountrys(string _query)
        {
            List<ElementStat> ts = new List<ElementStat>();

            string _sql;
            _sql = "select states_id AS VALUE1,namelat AS VALUE3,namerus VALUE2 from states where not namerus like '%ААА%'";
            try
            {
                OracleCommand myCMD = new OracleCommand(_sql, _connection);
                OracleDataReader myReader;

                myReader = myCMD.ExecuteReader();

                while (myReader.Read())
                {
                    int pri_id = GetDecimalAsInt32(myReader, "VALUE1");
                    string pri_nmrus = GetString(myReader, "VALUE2");
                    string pri_icrus = GetString(myReader, "VALUE3");


                    ElementStat tsElement = new ElementStat(pri_id, pri_nmrus, pri_icrus, "", "");
                    ts.Add(tsElement);
                }
            }
            catch (Exception e)
            {
            }
            return ts;
        }

        /// <summary>
        /// Same mapping as LoadCitys, applied to points rows with ISRPTONQRY = 1.
        /// </summary>
        public List<ElementStat> LoadPoints(string _query)
        {
            List<ElementStat> ts = new List<ElementStat>();

            string _sql;
            _sql = "select points_id AS VALUE1,namelat AS VALUE3,namerus VALUE2 from points where points.ISRPTONQRY=1";
            try
            {
                OracleCommand myCMD = new OracleCommand(_sql, _connection);
                OracleDataReader myReader;

                myReader = myCMD.ExecuteReader();

                while (myReader.Read())
                {
                    int pri_id = GetDecimalAsInt32(myReader, "VALUE1");
                    string pri_nmrus = GetString(myReader, "VALUE2");
                    string pri_icrus = GetString(myReader, "VALUE3");


                    ElementStat tsElement = new ElementStat(pri_id, pri_nmrus, pri_icrus, "", "");
                    ts.Add(tsElement);
                }
            }
            catch (Exception e)
            {
            }
            return ts;
        }

        /// <summary>
        /// Same mapping as LoadPoints, applied to points rows with ISINOUT = 1.
        /// </summary>
        public List<ElementStat> LoadInOutPoints(string _query)
        {
            List<ElementStat> ts = new List<ElementStat>();

            string _sql;
            _sql = "select points_id AS VALUE1,namelat AS VALUE3,namerus VALUE2 from points where points.ISINOUT=1";
            try
            {
                OracleCommand myCMD = new OracleCommand(_sql, _connection);
                OracleDataReader myReader;

                myReader = myCMD.ExecuteReader();

                while (myReader.Read())
                {
                    int pri_id = GetDecimalAsInt32(myReader, "VALUE1");
                    string pri_nmrus = GetString(myReader, "VALUE2");
                    string pri_icrus = GetString(myReader, "VALUE3");


                    ElementStat tsElement = new ElementStat(pri_id, pri_nmrus, pri_icrus, "", "");
                    ts.Add(tsElement);
                }
            }
            catch (Exception e)
            {
            }
            return ts;
        }


        /// <summary>
        /// Only ids are read. Each ElementStat repeats the id as text in the second and third slots
        /// and leaves the last two empty.
        /// </summary>
        public List<ElementStat> LoadSegments(string _query)
        {
            List<ElementStat> ts = new List<ElementStat>();

            string _sql;
            _sql = "select segments_id AS VALUE1 from segments";
            try
            {
                OracleCommand myCMD = new OracleCommand(_sql, _connection);
                OracleDataReader myReader;

                myReader = myCMD.ExecuteReader();

                while (myReader.Read())
                {
                    int pri_id = GetDecimalAsInt32(myReader, "VALUE1");
                    // For segments_id 17 this builds (17, "17", "17", "", ""); ToString uses the
                    // current culture, which does not change plain integers.
                    ElementStat tsElement = new ElementStat(pri_id, pri_id.ToString(), pri_id.ToString(), "", "");
                    ts.Add(tsElement);
                }
            }
            catch (Exception e)
            {
            }
            return ts;
        }

        /// <summary>
        /// Fills all five slots like LoadRCs, but for sectors that appear as sector_in_id in
        /// archived routes.
        /// </summary>
        public List<ElementStat> LoadSectors(string _query)
        {
            List<ElementStat> ts = new List<ElementStat>();

            string _sql;
            // Only routecomp_arch rows belonging to plans_arch rows inside the date range with
            // isdelete = 0 and executionplan = 1 count. The IN clause keeps each sector once, even
            // when many routes use it.
            _sql = "select sectors_id as VALUE, namerus AS VALUE1, namelat AS VALUE2, icaorus6 AS VALUE3, icaolat6 AS VALUE4 from sectors s where s.sectors_id in (select r.sector_in_id from plans_arch p, routecomp_arch r where (p.fly_date between '01/04/2006' and '02/04/2006') and p.isdelete=0 and p.executionplan=1 and r.plans_id=p.plans_id+0)";
            try
            {
                OracleCommand myCMD = new OracleCommand(_sql, _connection);
                OracleDataReader myReader;

                myReader = myCMD.ExecuteReader();

                while (myReader.Read())
                {
                    int pri_id = GetDecimalAsInt32(myReader, "VALUE");
                    string pri_nmrus = GetString(myReader, "VALUE1");
                    string pri_nmlat = GetString(myReader, "VALUE2");
                    string pri_icrus = GetString(myReader, "VALUE3");
                    string pri_iclat = GetString(myReader, "VALUE4");


                    ElementStat tsElement = new ElementStat(pri_id, pri_nmrus, pri_nmlat, pri_icrus, pri_iclat);

                    ts.Add(tsElement);
                }
            }
            catch (Exception e)
            {
            }
            return ts;
        }
        #endregion

        }
}

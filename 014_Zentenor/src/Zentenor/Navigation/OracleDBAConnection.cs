/*
 * Reads airspace volumes, airways, points, aircraft data and repetitive flight plans from an
 * Oracle database through the Devart provider into the application's map and list objects, and
 * writes one flight plan with its route back. Each import runs a command on the single shared
 * connection and walks its reader row by row, filling an element through SetElementParameters or
 * GetPoint. CheckAirspaceElementUpdateStatus then compares that element with the target list:
 * unmatched rows are added, matched but newer rows are read in full yet their new object is not
 * added, and all other rows are skipped. Volumes get their shape in two steps, GetBordersIDs for
 * the border parameter sets and ImportBorder for each set's points, and several imports issue
 * these nested commands while their own reader is still open. The connection must be open, through
 * Open or ImportData, before any other import, and ImportData closes it when it finishes. Every
 * ProcessState assignment raises StateChanged for progress display.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Devart.Data.Oracle;

using BaseCommonLibrary;
using ZENDALOR;

namespace Zentenor.Navigation
{
    /// <summary>
    /// Holds one OracleConnection, created with the object, that every method here shares. The
    /// import methods use the _connection field directly, so only the Connection getter checks for
    /// disposal.
    /// </summary>
    public class OracleDBAConnection : IDisposable
    {
        /// <summary>
        /// Set once by Dispose(bool). After that the Connection getter throws
        /// ObjectDisposedException and later Dispose calls do nothing.
        /// </summary>
        protected bool _disposed;
        /// <summary>
        /// Last progress text. It is written through ProcessState so that subscribers are notified.
        /// </summary>
        protected string _processState;
        /// <summary>
        /// Raised on every ProcessState assignment, even when the text is unchanged. The arguments
        /// are empty, so handlers read ProcessState themselves.
        /// </summary>
        public event EventHandler StateChanged;
        /// <summary>
        /// Result of comparing an imported element with a list. AddNeeded means no match,
        /// UpdateNeeded means the match has an older LastUpdate, and NoUpdateNeeded means the match
        /// is not older.
        /// </summary>
        [Serializable]
        public enum AirspaceElementUpdateStatus { NoUpdateNeeded, UpdateNeeded, AddNeeded }

        /// <summary>
        /// The getter refuses access after disposal. The setter only swaps the reference: it does
        /// not close the previous connection, and it does no disposal check.
        /// </summary>
        public OracleConnection Connection
        {
            get
            {
                if (_disposed) throw new ObjectDisposedException("this");
                return _connection;
            }
            set { _connection = value; }
        }
        public string ProcessState
        {
            get { return _processState; }
            // Assigning raises StateChanged even when the new text equals the old one.
            set { _processState = value; RaiseChangedEvent(_processState); }
        }
        /// <summary>
        /// The State argument is not forwarded. Handlers receive EventArgs.Empty and must read
        /// ProcessState.
        /// </summary>
        protected void RaiseChangedEvent(string State)
        {
            if (!object.ReferenceEquals(null, StateChanged)) StateChanged(this, EventArgs.Empty);
        }
        /// <summary>
        /// An empty string selects the connection string of hibernate.cfg.xml, the database the
        /// NHibernate sessions use. Any failure to open is logged and
        /// followed by one retry with that configured user on the host of the string just tried. An exception from that retry is not
        /// caught. The method returns true only if the connection ends up open.
        /// </summary>
        public bool Open(string connStr)
        {
            // Only an exact empty string selects the configured string. A null argument falls to
            // the else branch and is assigned unchanged.
            if (string.Empty == connStr)
            _connection.ConnectionString = NHibernateModel.SessionHelper.Configuration.GetProperty(NHibernate.Cfg.Environment.ConnectionString);
            else
                _connection.ConnectionString = connStr;
            try
            {
                // The first attempt uses whichever string was just assigned. Its failure is caught
                // below and leads to exactly one retry.
                _connection.Open();
            }
            catch (Exception ex)
            {
                // The original failure is logged before the retry, so it is still recorded if the
                // retry succeeds.
                Utils.Log.Add(ex);
                // the retry asks the host of the string just tried, never a fixed address
                object host; var given = new System.Data.Common.DbConnectionStringBuilder { ConnectionString = _connection.ConnectionString };
                // Keys are tried in the order Data Source, Host, Server, and the lookup stops at
                // the first one found. If none is present, host stays null, and Convert.ToString
                // below turns it into an empty string.
                if (!given.TryGetValue("Data Source", out host) && !given.TryGetValue("Host", out host)) given.TryGetValue("Server", out host);
                // User and password come from the configured NHibernate string, not from the
                // string that failed. A key absent there leaves its value null, which concatenates
                // as nothing.
                object user, password; var configured = new System.Data.Common.DbConnectionStringBuilder { ConnectionString = NHibernateModel.SessionHelper.Configuration.GetProperty(NHibernate.Cfg.Environment.ConnectionString) };
                configured.TryGetValue("User ID", out user); configured.TryGetValue("Password", out password);
                // Only the part of the host before the first ':' or '/' is kept, so "db1:1234/abc"
                // yields "db1". The fixed suffix written here is then appended.
                _connection.ConnectionString = "User ID=" + user + "; Password=" + password + "; Data Source=" + Convert.ToString(host).Split(':', '/')[0] + ":1521/rusppvd";
                _connection.Open();
            }
            // Only the connection state is reported. A retry that throws never reaches this line.
            return (ConnectionState.Open == _connection.State);
        }
        /// <summary>
        /// Created with the object and never recreated here. Dispose closes and disposes this
        /// instance, and the imports then cannot reuse it.
        /// </summary>
        protected OracleConnection _connection = new OracleConnection();
        #region Dbvlmn
        #region DB Object Operational
        /// <summary>
        /// Passing false skips closing and disposing the connection, so finalization only sets the
        /// disposed flag.
        /// </summary>
        ~OracleDBAConnection()
        {
            Dispose(false);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// The first call does the work and later calls return at once because _disposed is then
        /// true. With ReleaseManaged false the connection is left as it is and only the flag
        /// changes.
        /// </summary>
        public void Dispose(bool ReleaseManaged)
        {
            if (!_disposed)
            {
                lock (_connection)
                {
                    if (ReleaseManaged)
                    {
                        // The connection is closed first, then its resources are released.
                        _connection.Close();
                        _connection.Dispose();
                    }
                }
                _disposed = true;
            }
        }
        public void Dispose()
        {
            // After an explicit dispose, the finalizer is suppressed so it does not run
            // Dispose(false) later.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion DB Object Operational
        //------------------------------------------------------------------------
        public void ImportBorder(decimal brdprmid, AirspaceVolume volume)
        {
            // Rows marked deleted are excluded. The ORDER BY fixes the vertex order, and the ring
            // built below depends on it.
            string sql = "SELECT latitude, longitude, linetype, isbeginpoint, latitudearc, longitudearc, azimutarc, radiusarckm, diamlit, diambig FROM BrdPnts WHERE BrdPnts.brdparms_id = :brdprmid AND BrdPnts.isdelete = 0 ORDER BY brdpointno";
            OracleCommand cmd = new OracleCommand(sql, _connection);
            cmd.Parameters.Add("brdprmid", OracleDbType.Decimal);
            cmd.Parameters[0].Value = brdprmid;
            OracleDataReader reader = cmd.ExecuteReader();
            while (reader.Read())
            {
                // Stored values are divided by 3600, so a latitude of 198000 becomes 55.0.
                double lat = (double)((decimal)reader["latitude"] / 3600);
                double lon = (double)((decimal)reader["Longitude"] / 3600);
                // For arc rows, the plain coordinates read above are replaced by the arc columns.
                // linetype is unboxed as a string, so the provider must return it as text.
                if ((string)reader["linetype"] == "1")
                {
                    lat = (double)((decimal)reader["latitudearc"] / 3600);
                    lon = (double)((decimal)reader["longitudearc"] / 3600);

                    volume.Center = Coordinate.FromGeographical(lat, lon);
                    // radiusarckm is unboxed straight to float. A column returned as any other
                    // type throws InvalidCastException here.
                    volume.Radius = (float)reader["radiusarckm"];
                }
                else
                    volume.Border.Add(Coordinate.FromGeographical(lat, lon));
            }
            // The first vertex is appended again to close the ring, so A, B, C becomes A, B, C, A.
            // A border of only arc rows stays empty.
            if (volume.Border.Count > 0)
                volume.Border.Add(volume.Border[0]);
            reader.Close();
        }
        /// <summary>
        /// Despite its parameter name, the value is bound to :brdzoneid and selects the current,
        /// undeleted BrdParms rows of one border zone. The brdparms_id values are returned as boxed
        /// decimals in database order, since the query has no ORDER BY. The same rows also fill the
        /// volume's name, altitudes and dates.
        /// </summary>
        public IList GetBordersIDs(decimal brdprmid, AirspaceVolume volume)
        {
            // A List<decimal> seen through IList accepts only boxed decimals. An ID column
            // returned as another type makes Add throw ArgumentException.
            IList ret = new List<decimal>();
            string sql = "SELECT brdparms_id as ID, NameRus as Name, LOWLEVEL,HIGHLEVEL,UNITALTITUDE,COMENT,BEGINDATE as EffectDate,ENDDATE as ExpiryDate, UPDATEDATE FROM BrdParms WHERE BrdParms.BrdZone_id = :brdzoneid AND isdelete = 0 AND sysdate BETWEEN begindate AND enddate";
            OracleCommand cmd = new OracleCommand(sql, _connection);
            cmd.Parameters.Add("brdzoneid", OracleDbType.Decimal);
            cmd.Parameters[0].Value = brdprmid;
            OracleDataReader reader = cmd.ExecuteReader();
            while (reader.Read())
            {
                // The name is taken only when the volume has none yet. SetElementParameters
                // normally sets it before this call, so a border name is a fallback.
                ret.Add(reader["ID"]);
                if (string.IsNullOrEmpty(volume.Name)) volume.Name = (string)reader["Name"];
                decimal unit = 1;
                // UNITALTITUDE is unboxed as short. Codes 1, 2 and 3 pick the multipliers below,
                // and any other code keeps 1.
                switch ((short)reader["UNITALTITUDE"])
                {
                    case 1:
                        // With this multiplier, LOWLEVEL 100 gives 3047.99999536…, which the int
                        // cast below truncates to 3047.
                        unit = 30.479999953670400070420991893M;
                        break;
                    case 2:
                        unit = 10;
                        break;
                    case 3:
                        // With this multiplier, 1000 becomes 304.7999…, which is truncated to 304.
                        unit = 0.3047999995367040007042099189M;
                        break;
                }
                // Bottom and Top are overwritten on every row, so with several parameter sets the
                // last row read wins.
                volume.Bottom = (int)((decimal)reader["LOWLEVEL"] * unit);
                volume.Top = (int)((decimal)reader["HIGHLEVEL"] * unit);
                // If either date is still DateTime.MinValue, both are replaced from this row.
                // Next, LastUpdate is taken from the row only while it is still MinValue, so an
                // element's own UpdateDate read by SetElementParameters takes precedence.
                if (volume.BeginDate == DateTime.MinValue || volume.EndDate == DateTime.MinValue)
                {
                    volume.BeginDate = (DateTime)reader["EffectDate"];
                    volume.EndDate = (DateTime)reader["ExpiryDate"];
                } if (volume.LastUpdate == DateTime.MinValue)
                    volume.LastUpdate = (DateTime)reader["UPDATEDATE"];
            }
            reader.Close();
            return ret;
        }
        /// <summary>
        /// Imports the current ZC rows of one state that have a border zone. Each row is checked
        /// against map.Volumes by Id and Code. Matched rows that are not newer are skipped, and the
        /// rest are given borders. Only AddNeeded volumes reach the map: a newer row for an
        /// existing volume is built and then discarded.
        /// </summary>
        public void ImportZC(Map map, int statesid)
        {
            string sql = "SELECT ZC_ID as ID, BrdZone_id as BrdID, IcaoRus4 as Code, NameRus as Name, IcaoLat4 as CodeLat, NameLat, TypeZc, EffectDate, ExpiryDate, UpdateDate FROM ZC WHERE brdzone_id is not null AND states_id = :statesid AND SYSDATE BETWEEN zc.EffectDate AND zc.ExpiryDate";
            OracleCommand cmd = new OracleCommand(sql, _connection);
            cmd.Parameters.Add("statesid", OracleDbType.Decimal);
            cmd.Parameters[0].Value = statesid;
            OracleDataReader reader = cmd.ExecuteReader();
            while (reader.Read())
            {
                AirspaceVolume v = new AirspaceVolume();
                // Fills Id, Code, names and dates. The Id/Code match on the next line depends on
                // this.
                SetElementParameters(reader, v);
                AirspaceElementUpdateStatus w = CheckAirspaceElementUpdateStatus(v, map.Volumes.List);
                if (AirspaceElementUpdateStatus.NoUpdateNeeded != w)
                {
                    v.Type = VolumeType.ZC;
                    // BrdID is unboxed as decimal. GetBordersIDs also sets the altitudes and,
                    // where unset, the dates and name, while this reader stays open on the same
                    // connection.
                    IList brdids = GetBordersIDs((decimal)reader["BrdID"], v);
                    // With exactly one parameter set, the border goes straight into the volume.
                    if (brdids.Count == 1)
                        ImportBorder((decimal)brdids[0], v);
                    else
                    {
                        // With zero or several sets, the parent keeps no border of its own. Each
                        // set becomes a child volume, so zero sets leave a volume with neither
                        // border nor children. ImportZones' filter relies on this null Border.
                        v.Border = null;
                        foreach (decimal brdid in brdids)
                        {
                            // Each child is constructed from the parent, then typed and given its
                            // own border.
                            AirspaceVolume c = new AirspaceVolume(v);
                            c.Type = VolumeType.ZC;
                            ImportBorder(brdid, c);
                            v.Children.Add(c);
                        }
                    }
                    // UpdateNeeded volumes are not added. The existing map entry stays as it was.
                    if (w != AirspaceElementUpdateStatus.UpdateNeeded)
                        map.Volumes.Add(v);
                }
            }
            reader.Close();
            reader.Dispose();
            cmd.Cancel();
            cmd.Dispose();
        }
        /// <summary>
        /// Imports airways into map.Airways. A zcid of -1 selects all current airways except
        /// Waytype 2 or 3, ordered by id. Otherwise isMvl chooses between two joins: one through
        /// the zone's LCPs, keeping only Waytype 2 or 3, and one through its FIRs, keeping any
        /// type. Both joins require current sectors, segment links and airways.
        /// </summary>
        public void ImportZCAirways(Map map, int zcid, bool isMvl)
        {
            string sql;
            if (-1 != zcid)
                if (isMvl)
                    sql = "SELECT DISTINCT Airways.airways_id as ID, Airways.icaorus6 AS Code, Airways.icaolat6 AS CodeLat, Airways.icaorus6 AS Name, Airways.Waytype, Airways.TypeLevel, Airways.ISCOMPLETION, Airways.begindate as EffectDate, Airways.enddate as ExpiryDate, Airways.UpdateDate FROM Airways,Airwsegm,Segments,SegmSec,Sectors,LCP WHERE Airways.airways_id = Airwsegm.airways_id AND Airwsegm.segments_id = Segments.segments_id AND SEGMENTS.SEGMENTS_ID = segmsec.segments_id AND SEGMSEC.SECTORS_ID = sectors.sectors_id AND sectors.lcp_id = LCP.lcp_id AND sysdate BETWEEN sectors.begindate AND sectors.enddate AND sysdate BETWEEN Airwsegm.begindate AND Airwsegm.enddate AND sysdate BETWEEN Airways.begindate AND Airways.enddate AND LCP.ZC_ID = :zcid AND (Airways.Waytype = 2 OR Airways.Waytype = 3)";
                else
                    sql = "SELECT DISTINCT Airways.airways_id as ID, Airways.icaorus6 AS Code, Airways.icaolat6 AS CodeLat, Airways.icaorus6 AS Name, Airways.Waytype, Airways.TypeLevel, Airways.ISCOMPLETION, Airways.begindate as EffectDate, Airways.enddate as ExpiryDate, Airways.UpdateDate FROM Airways,Airwsegm,Segments,SegmSec,Sectors,FIRS WHERE Airways.airways_id = Airwsegm.airways_id AND Airwsegm.segments_id = Segments.segments_id AND SEGMENTS.SEGMENTS_ID = segmsec.segments_id AND SEGMSEC.SECTORS_ID = sectors.sectors_id AND sectors.FIRS_id = FIRS.FIRS_id AND sysdate BETWEEN sectors.begindate AND sectors.enddate AND sysdate BETWEEN Airwsegm.begindate AND Airwsegm.enddate AND sysdate BETWEEN Airways.begindate AND Airways.enddate AND FIRS.ZC_ID = :zcid";
            else
                sql = "Select Airways.airways_id as ID, Airways.icaorus6 AS Code, Airways.icaolat6 AS CodeLat, Airways.icaorus6 AS Name, Airways.Waytype, Airways.TypeLevel, Airways.ISCOMPLETION, Airways.begindate as EffectDate, Airways.enddate as ExpiryDate, Airways.UpdateDate " +
                "FROM Airways " +
                "WHERE sysdate BETWEEN Airways.begindate AND Airways.enddate AND NOT (Airways.Waytype = 2 OR Airways.Waytype = 3) ORDER BY Airways.airways_id";

            OracleCommand cmd = new OracleCommand(sql, _connection);
            // The parameter is bound in every case, including the -1 query, whose text has no
            // :zcid placeholder.
            cmd.Parameters.Add("zcid", OracleDbType.Decimal);
            cmd.Parameters[0].Value = zcid;
            cmd.CommandType = CommandType.Text;
            // A CommandTimeout of 0 means the command waits without limit.
            cmd.CommandTimeout = 0;
            OracleDataReader reader = cmd.ExecuteReader();
            // An exception from the reader is logged and ends reading. A per-row exception is
            // swallowed by the inner catch, so that row is simply skipped.
            while (true)
            {
                try
                {
                    // Stops at the end of the rows or when the reader is closed.
                    while (reader.Read() && !reader.IsClosed)
                        try
                        {
                            Airway airway = new Airway();
                            SetElementParameters(reader, airway);
                            AirspaceElementUpdateStatus status = CheckAirspaceElementUpdateStatus(airway, map.Airways.List);
                            // Airways are matched by Id only. A matched airway that is not newer
                            // is skipped before any segment query runs.
                            if (AirspaceElementUpdateStatus.NoUpdateNeeded == status) continue;
                            // Waytype is read as a string and parsed, so "2" becomes AirwayType
                            // value 2. Text that is not numeric throws, and the inner catch skips
                            // the row.
                            airway.Type = (AirwayType)int.Parse((string)reader["Waytype"]);
                            airway.IsCompleted = (short)reader["ISCOMPLETION"] == 1;
                            airway.TypeLevel = (LevelType)(short)reader["TypeLevel"];
                            ProcessState = "Импортирование " + airway.Code + "...";
                            // Segment endpoints are looked up in Manager.Map, not in the map
                            // passed here, so points must already be loaded there.
                            ImportAirway(airway);
                            // An airway is added only when it is new and ImportAirway left it with
                            // more than one point.
                            if (AirspaceElementUpdateStatus.UpdateNeeded != status && airway.Points.Count > 1)
                            {
                                Utils.WriteLineToConsole(airway.Code);
                                map.Airways.Add(airway);
                            }
                        }
                        catch { }
                }
                catch (Exception ex)
                {
                    Utils.Log.Add(ex);
                }
                // The break ends the outer loop after its single pass, whether reading finished or
                // failed.
                break;
            }
            reader.Close();
            reader.Dispose();
            cmd.Cancel();
            cmd.Dispose();
        }
        /// <summary>
        /// Rebuilds an airway's segments between BeginUpdate and EndUpdate. Parts and Points are
        /// cleared first. Then the current, undeleted segments are read in segmentno order, and any
        /// exception is swallowed. EndUpdate runs in every case, so a failure part-way leaves only
        /// the segments read so far.
        /// </summary>
        public void ImportAirway(Airway way)
        {
            way.BeginUpdate();
            way.Parts.Clear();
            way.Points.Clear();
            OracleCommand cmd = new OracleCommand();
            cmd.Connection = _connection;
            cmd.CommandText = "SELECT Airwsegm.Direction, Airwsegm.Width,  Airwsegm.segmentno, Airwsegm.ISGAP,  Airwsegm.ISEXCEPTION,  Segments.points1_id, Segments.points2_id, Segments.DISTANCE, Segments.DIRECTMAGNETICTRAC,  Segments.RETURNMAGNETICTRAC, Segments.DIRECTTRUETRACK, Segments.RETURNTRUETRACK,  Segments.ISSEGMMVL FROM Airwsegm, Segments WHERE  Airwsegm.airways_id = :AW_ID AND Airwsegm.segments_id = Segments.segments_id AND sysdate BETWEEN Airwsegm.begindate AND Airwsegm.enddate AND Airwsegm.isdelete = 0  ORDER BY Airwsegm.segmentno";
            cmd.Parameters.Add(new OracleParameter("AW_ID", OracleDbType.Decimal));
            cmd.Parameters[0].Value = way.Id;
            try
            {
                OracleDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    decimal point1_id = (decimal)reader["points1_id"];
                    decimal point2_id = (decimal)reader["points2_id"];
                    // A null result from FindPoint for either endpoint drops the whole segment.
                    MapPoint p1 = Manager.Map.FindPoint(point1_id);
                    MapPoint p2 = Manager.Map.FindPoint(point2_id);
                    if (!object.ReferenceEquals(null, p1) && !object.ReferenceEquals(null, p2))
                    {
                        // Direction is read as text. "0" keeps points1 to points2, and any other
                        // value reverses them; "1", for example, gives a segment from p2 to p1 and
                        // PartDirection 1.
                        int direction = int.Parse((string)reader["Direction"]);
                        AirwaySegment segment = (0 == direction) ? new AirwaySegment(way, p1, p2) : new AirwaySegment(way, p2, p1);
                        segment.SegmentNo = (int)(decimal)reader["SEGMENTNO"];
                        segment.Length = (double)(decimal)reader["DISTANCE"];
                        segment.Width = (double)(decimal)reader["Width"];
                        segment.Direction = (PartDirection)direction;
                        // Flag columns are unboxed as short and read as true only when they equal
                        // 1.
                        segment.Special = (short)reader["ISEXCEPTION"] == 1;
                        segment.DirectMagneticAzimuth = (double)(decimal)reader["DIRECTMAGNETICTRAC"];
                        segment.ReturnMagneticAzimuth = (double)(decimal)reader["RETURNMAGNETICTRAC"];
                        segment.DirectTrueAzimuth = (double)(decimal)reader["DIRECTTRUETRACK"];
                        segment.ReturnTrueAzimuth = (double)(decimal)reader["RETURNTRUETRACK"];
                        segment.IsGap = (short)reader["ISGAP"] == 1;
                        // Segments are appended in segmentno order, as the query sorts them.
                        way.Parts.Add(segment);
                    }
                }
                reader.Close();
                reader.Dispose();
            }
            catch { }
            cmd.Cancel();
            cmd.Dispose();
            way.EndUpdate();
        }
        /// <summary>
        /// Does the same as ImportZC for the LCP table: rows of one zone with a border zone,
        /// limited to the fixed states_id in the query and to current dates. Only new volumes are
        /// added to map.Volumes, and a newer row for an existing volume is built and discarded.
        /// </summary>
        public void ImportLCP(Map map, int zcid)
        {
            string sql = "SELECT LCP_ID as ID, BrdZone_id as BrdID, IcaoRus4 as Code, NameRus as Name, IcaoLat4 as CodeLat, NameLat, EffectDate, ExpiryDate, UpdateDate FROM LCP WHERE brdzone_id is not null AND zc_id = :zcid AND states_id = 94 AND SYSDATE BETWEEN EffectDate AND ExpiryDate";
            OracleCommand cmd = new OracleCommand(sql, _connection);
            cmd.Parameters.Add("zcid", OracleDbType.Decimal);
            cmd.Parameters[0].Value = zcid;
            OracleDataReader reader = cmd.ExecuteReader();
            while (reader.Read())
            {
                AirspaceVolume v = new AirspaceVolume();
                SetElementParameters(reader, v);
                AirspaceElementUpdateStatus w = CheckAirspaceElementUpdateStatus(v, map.Volumes.List);
                if (AirspaceElementUpdateStatus.NoUpdateNeeded != w)
                {
                    v.Type = VolumeType.LCP;
                    // Fills altitudes and, where unset, the dates and name. It runs a nested query
                    // while this reader is open.
                    IList brdids = GetBordersIDs((decimal)reader["BrdID"], v);
                    if (brdids.Count == 1)
                        ImportBorder((decimal)brdids[0], v);
                    else
                    {
                        // Zero or several border parameter sets leave Border null, and the shape
                        // lives in child volumes.
                        v.Border = null;
                        foreach (decimal brdid in brdids)
                        {
                            AirspaceVolume c = new AirspaceVolume(v);
                            c.Type = VolumeType.LCP;
                            ImportBorder(brdid, c);
                            v.Children.Add(c);
                        }
                    }
                    // Only AddNeeded volumes are added to the map.
                    if (w != AirspaceElementUpdateStatus.UpdateNeeded)
                        map.Volumes.Add(v);
                }
            }
            reader.Close();
            reader.Dispose();
            cmd.Cancel();
            cmd.Dispose();
        }
        /// <summary>
        /// Does the same as ImportLCP for the FIRS table. ImportSectors later looks up the FIR
        /// volumes this method adds, so it must run first.
        /// </summary>
        public void ImportFIR(Map map, int zcid)
        {
            string sql = "SELECT FIRS_ID as ID, BrdZone_id as BrdID, IcaoRus4 as Code, NameRus as Name, IcaoLat4 as CodeLat, NameLat, EffectDate, ExpiryDate, UpdateDate FROM FIRS WHERE brdzone_id is not null AND zc_id = :zcid AND states_id = 94 AND SYSDATE BETWEEN EffectDate AND ExpiryDate";
            OracleCommand cmd = new OracleCommand(sql, _connection);
            cmd.Parameters.Add("zcid", OracleDbType.Decimal);
            cmd.Parameters[0].Value = zcid;
            OracleDataReader reader = cmd.ExecuteReader();
            while (reader.Read())
            {
                AirspaceVolume v = new AirspaceVolume();
                SetElementParameters(reader, v);
                AirspaceElementUpdateStatus w = CheckAirspaceElementUpdateStatus(v, map.Volumes.List);
                if (AirspaceElementUpdateStatus.NoUpdateNeeded != w)
                {
                    v.Type = VolumeType.FIR;
                    // Each FIR's altitudes and fallback dates come from its border parameter rows.
                    IList brdids = GetBordersIDs((decimal)reader["BrdID"], v);
                    if (brdids.Count == 1)
                        ImportBorder((decimal)brdids[0], v);
                    else
                    {
                        // Several parameter sets become child volumes of type FIR, and the parent
                        // keeps no border.
                        v.Border = null;
                        foreach (decimal brdid in brdids)
                        {
                            AirspaceVolume c = new AirspaceVolume(v);
                            c.Type = VolumeType.FIR;
                            ImportBorder(brdid, c);
                            v.Children.Add(c);
                        }
                    }
                    // Newer rows for an existing FIR are built but not added.
                    if (w != AirspaceElementUpdateStatus.UpdateNeeded)
                        map.Volumes.Add(v);
                }
            }
            reader.Close();
            reader.Dispose();
            cmd.Cancel();
            cmd.Dispose();
        }
        /// <summary>
        /// Imports restricted areas of the fixed states_id. The query does not filter by zone: new
        /// volumes are gathered in a local list, optionally filtered against a ZC volume's bounds,
        /// and only then added to map.Volumes. EffectDate and ExpiryDate are selected as null, so
        /// dates come from the border parameters if they are still MinValue.
        /// </summary>
        public void ImportZones(Map map, int zcid)
        {
            List<AirspaceVolume> list = new List<AirspaceVolume>();
            string sql = "select RSTRAREA_ID as ID, BrdZone_id as BrdID, AreaCode as Code, NameRus as Name, RstrType as CodeLat, AreaType, COMMENTRSTRAREA, UpdateDate, null as EffectDate, null as ExpiryDate FROM RSTRAREA WHERE brdzone_id is not null AND isdelete = 0 AND states_id = 94";
            OracleCommand cmd = new OracleCommand(sql, _connection);
            OracleDataReader reader = cmd.ExecuteReader();
            bool b = false;
            // The read loop ends once the reader is exhausted. An exception is logged and also
            // ends the loop.
            while (!b)
            {
                try
                {
                    while (reader.Read())
                    {
                        AirspaceVolume v = new AirspaceVolume();
                        SetElementParameters(reader, v);
                        // Compared against map.Volumes by Id and Code, like the other volume
                        // imports.
                        AirspaceElementUpdateStatus w = CheckAirspaceElementUpdateStatus(v, map.Volumes.List);
                        if (AirspaceElementUpdateStatus.NoUpdateNeeded != w)
                        {
                            v.Type = VolumeType.RestrictedZone;
                            IList brdids = GetBordersIDs((decimal)reader["BrdID"], v);
                            if (brdids.Count == 1)
                                ImportBorder((decimal)brdids[0], v);
                            else
                            {
                                v.Border = null;
                                foreach (decimal brdid in brdids)
                                {
                                    AirspaceVolume c = new AirspaceVolume(v);
                                    c.Type = VolumeType.RestrictedZone;
                                    ImportBorder(brdid, c);
                                    v.Children.Add(c);
                                }
                            }
                            // Only new zones reach the local list. Newer rows for existing zones
                            // are built and dropped.
                            if (w != AirspaceElementUpdateStatus.UpdateNeeded)
                                list.Add(v);
                        }
                    }
                    b = true;
                }
                catch (Exception ex) { Utils.Log.Add(ex); b = true; }
            }
            reader.Close();
            reader.Dispose();
            cmd.Cancel();
            cmd.Dispose();
            AirspaceVolume zcVol;
            // With zcid -1 no filtering happens and every new zone is kept.
            if (-1 != zcid)
            {
                // The ZC volume must already be in the map, normally through ImportZC. If it is
                // not found, all zones are kept.
                zcVol = map.FindVolume(VolumeType.ZC, zcid);
                if (!object.ReferenceEquals(null, zcVol))
                {
                    // A bounding rectangle of the control zone. The test below uses it, not the
                    // exact polygon.
                    var db = zcVol.GetGeographicBounds();
                    // Keeps only restricted zones that touch the control zone's geographic bounds.
                    // A polygon zone (Radius 0) is kept if any border vertex lies inside. A circle
                    // is kept if its centre lies inside. A zone whose Border was set to null
                    // because it has several parts is kept if any part has a vertex inside.
                    list.RemoveAll(z => ((z.Radius == 0 && (object.ReferenceEquals(null, z.Border) ? object.ReferenceEquals(null, z.Children.Find(ch => !object.ReferenceEquals(null, ch.Border) && !object.ReferenceEquals(null, ch.Border.Find(c => db.InBounds(c.Longitude, c.Latitude))))) : object.ReferenceEquals(null, z.Border.Find(c => db.InBounds(c.Longitude, c.Latitude))))) || (z.Radius != 0 && !db.InBounds(z.Center.Longitude, z.Center.Latitude))));
                }
            }
            // The filtered zones are appended to the map in one call.
            map.Volumes.AddRange(list);
        }
        /// <summary>
        /// Imports sectors without isrepeated in current FIRs of the fixed states_id, joined to
        /// their current border parameters and norms, ordered by firs_id. Each new sector is placed
        /// under its FIR volume and added to map.Volumes. The join can return a sector more than
        /// once. Once the sector is added, a repeat row with the same Id, Code and update date
        /// compares as not newer and is skipped.
        /// </summary>
        public void ImportSectors(Map map)
        {
            string sql = "SELECT  sectors.sectors_id AS ID, sectors.brdzone_id as brdid, sectors.firs_id,  " +
                            "sectors.icaorus6             AS code,  " +
                            "sectors.namerus              AS NAME,  " +
                            "sectors.icaolat6             AS codelat,  " +
                            "sectors.namelat,  " +
                            "sectors.begindate AS EffectDate,  " +
                            "sectors.enddate              AS ExpiryDate,  " +
                            "sectors.updatedate,  " +
                            "secnorm.secnormativ,  " +
                            "secnorm.secmaxnormativ " +
                            "FROM sectors,  " +
                            "firs,  " +
                            "brdparms,  " +
                            "secnorm " +
                            "WHERE sectors.isrepeated = 0  " +
                            "AND firs.states_id       = 94  " +
                            "AND sectors.firs_id      = firs.firs_id  " +
                            "AND sectors.brdzone_id   = brdparms.brdzone_id  " +
                            "AND secnorm.brdparms_id  = brdparms.brdparms_id  " +
                            "AND sectors.isdelete     = 0  " +
                            "AND secnorm.isdelete     = 0  " +
                            "AND brdparms.isdelete    = 0  " +
                            "AND SYSDATE BETWEEN secnorm.begindate AND secnorm.enddate  " +
                            "AND SYSDATE BETWEEN brdparms.begindate AND brdparms.enddate  " +
                            "AND SYSDATE BETWEEN sectors.begindate AND sectors.enddate  " +
                            "AND SYSDATE BETWEEN firs.effectdate AND firs.expirydate " +
                            "ORDER BY firs_id";
            OracleCommand cmd = new OracleCommand(sql, _connection);
            OracleDataReader reader = cmd.ExecuteReader();
            while (reader.Read())
            {
                Sector sector = new Sector();
                SetElementParameters(reader, sector);
                AirspaceElementUpdateStatus w = CheckAirspaceElementUpdateStatus(sector, map.Volumes.List);
                if (AirspaceElementUpdateStatus.NoUpdateNeeded != w)
                {
                    sector.Type = VolumeType.Sector;
                    // Several border sets give child sectors typed Subsector, and the parent's
                    // Border becomes null.
                    IList brdids = GetBordersIDs((decimal)reader["BrdID"], sector);
                    if (brdids.Count == 1)
                        ImportBorder((decimal)brdids[0], sector);
                    else
                    {
                        sector.Border = null;
                        foreach (decimal brdid in brdids)
                        {
                            Sector c = new Sector(sector);
                            c.Type = VolumeType.Subsector;
                            ImportBorder(brdid, c);
                            sector.Children.Add(c);
                        }
                    }
                    // firs_id is unboxed as decimal and narrowed to int.
                    int firsId = (int)(decimal)reader["firs_id"];
                    // The FIR volume must already be in map.Volumes through ImportFIR. Otherwise
                    // volume is null and the next line throws NullReferenceException.
                    AirspaceVolume volume = map.Volumes.Find(delegate(AirspaceVolume v) { return v.Type == VolumeType.FIR && v.Id == firsId; });
                    // Any earlier sector with the same Id is removed from the FIR's children
                    // first, so a repeat import replaces it.
                    volume.Children.RemoveAll(v => v.Type == VolumeType.Sector && v.Id == sector.Id);
                    volume.Children.Add(sector);
                    // Norms are set after the sector is attached. The FIR child is this same
                    // object, so it gets them too. Null columns leave the norms unchanged.
                    if (reader["secnormativ"] != System.DBNull.Value)
                        sector.Norm = (int)(decimal)reader["secnormativ"];
                    if (reader["secmaxnormativ"] != System.DBNull.Value)
                        sector.MaxNorm = (int)(decimal)reader["secmaxnormativ"];
                    // A new sector is listed both as a FIR child and as a top-level volume.
                    if (w != AirspaceElementUpdateStatus.UpdateNeeded)
                        map.Volumes.Add(sector);
                }
            }
            reader.Close();
            reader.Dispose();
            cmd.Cancel();
            cmd.Dispose();
        }
        /// <summary>
        /// Collects points of one zone into the caller's list. isMvl chooses between two queries:
        /// one through the zone's LCP sectors, keeping points flagged MVL or ACP, and one through
        /// its FIR sectors, keeping non-MVL or ACP points. Existing points are looked up in
        /// Manager.Map.Points by Id or Code. Only points with no match there are added.
        /// </summary>
        public void ImportZCPoints(decimal zcid, IList points, bool isMvl)
        {
            string sql;
            if (isMvl)
                sql = "SELECT DISTINCT " +
                "Points.Points_ID as ID, " +
                "POINTS.Namelat, " +
                "PntHist.IcaoRus6 as Code, " +
                "PntHist.IcaoLat6 as CodeLat, " +
                "POINTS.NAMERUS as Name, " +
                " Points.Facility_ID, " +
                " Points.latitude, " +
                "points.longitude, " +
                "Points.MAGNDEVIATION, " +
                "Points.ISRPTONQRY, " +
                "Points.ISACP, " +
                "Points.ISINOUT, " +
                "  Points.ISINOUTSNG, " +
                "  Points.ISGATEWAY, " +
                "  Points.ISTRANSFERPOINT, " +
                "  Points.ISTRANSFERPOINT_APRT, " +
                "  Points.ISMVL, " +
                "  Points.ISINARZ, " +
                "  Points.ISOUTARZ, " +
                "  Points.ISPNTRA, " +
                "  Points.ISPNTAIRWAY, " +
                "  Points.NUMBERCORRIDOR,  " +
                "  PntHist.PNTBEGINDATE as EffectDate, " +
                "  PntHist.EndDate as ExpiryDate, " +
                "  PntHist.updatedate as UpdateDate " +
                " FROM Points,PntHist,Segments,Sectors,SegmSec,Lcp " +
                " WHERE lcp.zc_id = :zcid AND sectors.lcp_id = lcp.lcp_id AND SEGMSEC.SECTORS_ID = sectors.sectors_id AND segmsec.segments_id = SEGMENTS.SEGMENTS_ID " +
                "AND (SEGMENTS.POINTS1_ID = points.points_id OR SEGMENTS.POINTS2_ID = points.points_id) AND PntHist.points_id=Points.points_id AND SEGMENTS.ISDELETE = 0 AND  " +
                "sysdate BETWEEN PntHist.pntbegindate AND PntHist.enddate AND " +
                "sysdate BETWEEN sectors.begindate AND sectors.enddate AND " +
                "sysdate BETWEEN SegmSec.begindate AND SegmSec.enddate AND " +
                "sysdate BETWEEN LCP.EFFECTDATE AND lcp.expirydate AND (points.ismvl = 1 OR Points.ISACP = 1) ORDER BY Points.namelat";
            else
                sql = "SELECT DISTINCT " +
                "Points.Points_ID as ID, " +
                "POINTS.Namelat, " +
                "PntHist.IcaoRus6 as Code, " +
                "PntHist.IcaoLat6 as CodeLat, " +
                "POINTS.NAMERUS as Name, " +
                " Points.Facility_ID, " +
                " Points.latitude, " +
                "points.longitude, " +
                "Points.MAGNDEVIATION, " +
                "Points.ISRPTONQRY, " +
                "Points.ISACP, " +
                "Points.ISINOUT, " +
                "  Points.ISINOUTSNG, " +
                "  Points.ISGATEWAY, " +
                "  Points.ISTRANSFERPOINT, " +
                "  Points.ISTRANSFERPOINT_APRT, " +
                "  Points.ISMVL, " +
                "  Points.ISINARZ, " +
                "  Points.ISOUTARZ, " +
                "  Points.ISPNTRA, " +
                "  Points.ISPNTAIRWAY, " +
                "  Points.NUMBERCORRIDOR,  " +
                "  PntHist.PNTBEGINDATE as EffectDate, " +
                "  PntHist.EndDate as ExpiryDate, " +
                "  PntHist.updatedate as UpdateDate " +
                " FROM Points,PntHist,Segments,Sectors,SegmSec,Firs " +
                " WHERE Firs.zc_id = :zcid AND sectors.Firs_id = Firs.Firs_id AND SEGMSEC.SECTORS_ID = sectors.sectors_id AND segmsec.segments_id = SEGMENTS.SEGMENTS_ID " +
                "AND (SEGMENTS.POINTS1_ID = points.points_id OR SEGMENTS.POINTS2_ID = points.points_id) AND PntHist.points_id=Points.points_id AND SEGMENTS.ISDELETE = 0 AND  " +
                "sysdate BETWEEN PntHist.pntbegindate AND PntHist.enddate AND " +
                "sysdate BETWEEN sectors.begindate AND sectors.enddate AND " +
                "sysdate BETWEEN SegmSec.begindate AND SegmSec.enddate AND " +
                "sysdate BETWEEN Firs.EFFECTDATE AND Firs.expirydate AND (points.ismvl = 0 OR Points.ISACP = 1) ORDER BY Points.namelat";

            OracleCommand cmd = new OracleCommand(sql, _connection);
            cmd.Parameters.Add("zcid", OracleDbType.Decimal);
            cmd.Parameters[0].Value = zcid;
            OracleDataReader reader = cmd.ExecuteReader();
            while (reader.Read())
                try
                {
                    // Any failure while building or checking a point is logged, and that row alone
                    // is skipped.
                    MapPoint p = GetPoint(reader);
                    AirspaceElementUpdateStatus w = CheckAirspaceElementUpdateStatus(p, Manager.Map.Points.List);
                    // continue moves on to the next Read of the outer while.
                    if (AirspaceElementUpdateStatus.NoUpdateNeeded == w) continue;
                    if (AirspaceElementUpdateStatus.UpdateNeeded != w) points.Add(p);
                }
                catch (Exception ex) { Utils.Log.Add(ex); }
            reader.Close();
            reader.Dispose();
            cmd.Cancel();
            cmd.Dispose();
        }
        /// <summary>
        /// Collects every point whose current history row exists and whose ismvl equals the flag,
        /// which is bound as 1 or 0. There is no zone filter. Matching and adding follow
        /// ImportZCPoints.
        /// </summary>
        public void ImportPoints(IList points, bool isMvl)
        {
            string sql;
            sql = "SELECT DISTINCT " +
                "Points.Points_ID as ID, " +
                "POINTS.Namelat, " +
                "PntHist.IcaoRus6 as Code, " +
                "PntHist.IcaoLat6 as CodeLat, " +
                "POINTS.NAMERUS as Name, " +
                " Points.Facility_ID, " +
                " Points.latitude, " +
                "points.longitude, " +
                "Points.MAGNDEVIATION, " +
                "Points.ISRPTONQRY, " +
                "Points.ISACP, " +
                "Points.ISINOUT, " +
                "  Points.ISINOUTSNG, " +
                "  Points.ISGATEWAY, " +
                "  Points.ISTRANSFERPOINT, " +
                "  Points.ISTRANSFERPOINT_APRT, " +
                "  Points.ISMVL, " +
                "  Points.ISINARZ, " +
                "  Points.ISOUTARZ, " +
                "  Points.ISPNTRA, " +
                "  Points.ISPNTAIRWAY, " +
                "  Points.NUMBERCORRIDOR,  " +
                "  PntHist.PNTBEGINDATE as EffectDate, " +
                "  PntHist.EndDate as ExpiryDate, " +
                "  PntHist.updatedate as UpdateDate " +
                " FROM Points,PntHist " +
                " WHERE PntHist.points_id=Points.points_id AND " +
                "sysdate BETWEEN PntHist.pntbegindate AND PntHist.enddate AND " +
                " (points.ismvl = :isMvl) ORDER BY Points.namelat";

            OracleCommand cmd = new OracleCommand(sql, _connection);
            cmd.Parameters.Add("isMvl", OracleDbType.Decimal);
            // true is bound as 1 and false as 0, matching points.ismvl.
            cmd.Parameters[0].Value = isMvl ? 1 : 0;
            OracleDataReader reader = cmd.ExecuteReader();
            while (reader.Read())
                try
                {
                    MapPoint p = GetPoint(reader);
                    AirspaceElementUpdateStatus w = CheckAirspaceElementUpdateStatus(p, Manager.Map.Points.List);
                    if (AirspaceElementUpdateStatus.NoUpdateNeeded == w) continue;
                    if (AirspaceElementUpdateStatus.UpdateNeeded != w) points.Add(p);
                }
                catch (Exception ex) { Utils.Log.Add(ex); }
            reader.Close();
            reader.Dispose();
            cmd.Cancel();
            cmd.Dispose();
        }
        /// <summary>
        /// Collects the points of airports with the fixed state and APRTTYPE values in the query,
        /// located in FIRs of one zone and flagged ACP, ordered by airport name. Only points absent
        /// from Manager.Map.Points by Id and by Code are added to the list.
        /// </summary>
        public void ImportZCPorts(decimal zcid, IList points)
        {
            string sql = "SELECT Points.Points_ID as ID, POINTS.Namelat, PntHist.IcaoRus6 as Code, PntHist.IcaoLat6 as CodeLat, POINTS.NAMERUS as Name, Points.Facility_ID, Points.latitude, points.longitude, Points.MAGNDEVIATION, Points.ISRPTONQRY, Points.ISACP, Points.ISINOUT, Points.ISINOUTSNG, Points.ISGATEWAY, Points.ISTRANSFERPOINT, Points.ISTRANSFERPOINT_APRT, Points.ISMVL, Points.ISINARZ, Points.ISOUTARZ, Points.ISPNTRA, Points.ISPNTAIRWAY, Points.NUMBERCORRIDOR, PntHist.PNTBEGINDATE as EffectDate, PntHist.EndDate as ExpiryDate, PntHist.updatedate as UpdateDate FROM Airports, Points, PntHist, FIRS WHERE Airports.STATES_ID = 94 AND APRTTYPE = 2 AND Airports.FIRS_ID = Firs.Firs_ID AND Firs.ZC_ID = :zcid AND Points.IsACP = 1 AND PntHist.ISDELETE = 0 AND sysdate BETWEEN Airports.EFFECTDATE AND Airports.expirydate AND  sysdate BETWEEN Points.begindate AND Points.enddate AND sysdate BETWEEN PntHist.pntbegindate AND PntHist.enddate AND Points.Airports_id = Airports.airports_id AND PntHist.points_id=Points.points_id  ORDER BY Airports.NameRus";
            OracleCommand cmd = new OracleCommand(sql, _connection);
            cmd.Parameters.Add("zcid", OracleDbType.Decimal);
            cmd.Parameters[0].Value = zcid;
            OracleDataReader reader = cmd.ExecuteReader();
            while (reader.Read())
                try
                {
                    MapPoint p = GetPoint(reader);
                    AirspaceElementUpdateStatus w = CheckAirspaceElementUpdateStatus(p, Manager.Map.Points.List);
                    if (AirspaceElementUpdateStatus.NoUpdateNeeded == w) continue;
                    if (AirspaceElementUpdateStatus.UpdateNeeded != w) points.Add(p);
                }
                catch (Exception ex) { Utils.Log.Add(ex); }
            reader.Close();
            reader.Dispose();
            cmd.Cancel();
            cmd.Dispose();
        }
        /// <summary>
        /// Writes a flight as one row in Plans_STRATEG, then writes its route points in a single
        /// INSERT ALL into ROUTECOMP_STRATEG. The plan row is inserted outside any try, so a
        /// failure there propagates before the route is written. A route failure is only logged,
        /// and the plan row stays.
        /// </summary>
        public void Upload(Flight f)
        {
            char c = f.FlightRule;
            // A zero flight rule or type character is sent as a space.
            if (c == '\0') c = ' ';
            char t = (char)f.FlightType;
            if (t == '\0') t = ' ';
            string sql = "INSERT INTO Plans_STRATEG (";
            sql += "STATES_ID, PLANSTS_ID, FACTDEST_APRTHIST_ID, DEP_APRTHIST_ID, ACFTTYPE, ACFTHIST_ID, DEST_APRTHIST_ID, AIRLHIST_ID, RPL_ID, PLANFLY_DATE, ACFT_IDENT, ISINTERFLIGHT, DEP_TIME_PLAN, FLY_TIME, REGNO, OPR, EQUIPMENT, TURBULENCECAT, PLANPROCESS, PLANSOURCE, TYPEFLIGHT, RULEFLIGHT, CODEVRL, SENDER, CREATIONDATE, REMARKPLAN ";
            sql += ") VALUES (";
            // Status, airports and aircraft are resolved to ids by subqueries over currently valid
            // rows. Both destination columns receive the arrival airport.
            sql += "94, (SELECT Plansts_Id FROM PLAN_STS WHERE STS=:sts), " +
                "(SELECT APRTHIST_ID FROM APRTHIST WHERE PORTBEGINDATE < SYSDATE AND SYSDATE < ENDDATE AND ISDELETE = 0 AND ICAORUS4 = :factDestAirport), " +
                "(SELECT APRTHIST_ID FROM APRTHIST WHERE PORTBEGINDATE < SYSDATE AND SYSDATE < ENDDATE AND ISDELETE = 0 AND ICAORUS4 = :depAirport), :acftType, " +
                "(SELECT ACFTHIST_ID FROM ACFTHIST WHERE ISDELETE=0 AND ACFTBEGINDATE < SYSDATE AND SYSDATE < ENDDATE AND TACFT_TYPE = :acftHistType), " +
                "(SELECT APRTHIST_ID FROM APRTHIST WHERE PORTBEGINDATE < SYSDATE AND SYSDATE < ENDDATE AND ISDELETE = 0 AND ICAORUS4 = :destAirport), 0, 0, " +
                "to_date(:planDate,'dd-mm-yyyy hh24:mi'), " +
                ":ident, :isInter, :depTime, :flyTime, :regNo, :opr, :equipment, :turbulence, 1, ' ', :typeFlight, :ruleFlight, :codeVrl, :sender, SYSDATE, :remark)";
            OracleCommand cmd = new OracleCommand(sql, _connection);
            AddParameter(cmd, "sts", f.Liter);
            AddParameter(cmd, "factDestAirport", f.ArrivialAirport);
            AddParameter(cmd, "depAirport", f.DepartureAirport);
            AddParameter(cmd, "acftType", f.AircraftType.Code);
            AddParameter(cmd, "acftHistType", f.AircraftType.Code);
            AddParameter(cmd, "destAirport", f.ArrivialAirport);
            // The format dd-MM-yyyy HH:mm matches the to_date mask 'dd-mm-yyyy hh24:mi' in the
            // statement.
            AddParameter(cmd, "planDate", f.DepartureTime.ToString("dd-MM-yyyy HH:mm"));
            AddParameter(cmd, "ident", f.Number);
            // A null IsInternational is sent as "0".
            AddParameter(cmd, "isInter", (f.IsInternational != null && f.IsInternational.Value ? "1" : "0"));
            AddParameter(cmd, "depTime", f.DepartureTime.ToString("HHmm"));
            // "hhmm" formats only the hours component of the TimeSpan, 0 to 23. A 2 h 35 min
            // flight gives "0235", while 26 h 00 min gives "0200".
            AddParameter(cmd, "flyTime", (f.ArrivialTime - f.DepartureTime).ToString("hhmm"));
            AddParameter(cmd, "regNo", f.RegNumber);
            AddParameter(cmd, "opr", f.Info.OPR);
            AddParameter(cmd, "equipment", f.Equipment);
            AddParameter(cmd, "turbulence", f.AircraftType.TurbulenceCategory);
            AddParameter(cmd, "typeFlight", t);
            AddParameter(cmd, "ruleFlight", c);
            AddParameter(cmd, "codeVrl", f.Info.VRLCode);
            // An empty sender is sent when the flight has no telegram.
            AddParameter(cmd, "sender", (object.ReferenceEquals(null, f.Info.Telegram) ? string.Empty : f.Info.Telegram.Sender));
            AddParameter(cmd, "remark", f.Remark);
            cmd.ExecuteNonQuery();
            // The plan parameters are cleared so the same command can run the sequence query and
            // then the route insert.
            cmd.Parameters.Clear();
            // CURRVAL returns the value most recently drawn from this sequence in the current
            // session. It is taken as the new plan's id, and ExecuteScalar must return a decimal
            // for the cast.
            cmd.CommandText = "SELECT PLANS_S_SEQUENCE.CURRVAL FROM DUAL";
            uint pid = (uint)(decimal)cmd.ExecuteScalar();
            var pointls = f.FlightPlan.Points;
            int count = pointls.Count;
            // Each point adds one INTO clause, and the trailing SELECT FROM DUAL completes the
            // INSERT ALL. With no points the statement has no INTO clause, and the resulting error
            // is logged below.
            sql = "INSERT ALL \r\n";
            for (int i = 0; i < count; i++)
            {
                FlightPoint p = pointls[i];
                decimal nextPointId = 0;
                // Looks ahead for the first later point with an Id above 0. For ids 10, -1, 0, 25,
                // the point with id 10 gets 25. The last point keeps 0.
                for (int j = i + 1; 0 >= nextPointId && j < count; j++)
                    nextPointId = pointls[j].Point.Id;
                // If the scan ends on a -1 id, for example ids 10 then -1, that -1 is turned into
                // 0.
                if (-1 == nextPointId) nextPointId = 0;
                // Numbers are inlined with the en-US culture so that '.' is the decimal separator.
                // A point Id of -1 and absent sectors are written as null. Only code and name are
                // bound, as :codeN and :nameN.
                sql += "INTO ROUTECOMP_STRATEG (PLANS_ID, PNTHIST_ID, SEGMENTS_ID, SECTOR_IN_ID, SECTOR_OUT_ID, LATITUDE, LONGITUDE, ICAORUS6, NAMERUS, SPEED, ALTITUDE, POINTTIME) VALUES \r\n('" + pid + "'," +
                        ((p.Point.Id != -1) ? "'" + p.Point.Id + "'," : "null,") +
                        "(SELECT GET_SEGMENTID_FROM_PNTHISTID(" + p.Point.Id + ", " + nextPointId + ") FROM DUAL)," +
                        (object.ReferenceEquals(null, p.SectorIn) ? "null" : p.SectorIn.Id.ToString()) + "," +
                        (object.ReferenceEquals(null, p.SectorOut) ? "null" : p.SectorOut.Id.ToString()) + ",'" +
                        p.Point.Latitude.ToString(_culture) + "','" + p.Point.Longitude.ToString(_culture) + "',:code" + i + ",:name" + i + ",'" + p.Speed.ToString(_culture) + "','" + p.Altitude.ToString(_culture) + "',TIMESTAMP '" + p.Time.ToString("yyyy-MM-dd HH:mm:ss") + "') \r\n";
                // Bound through AddParameter as strings, with a separate parameter for each index
                // i.
                AddParameter(cmd, "code" + i, p.Point.Code);
                AddParameter(cmd, "name" + i, p.Point.Name);
            }
            sql += "SELECT * FROM DUAL";
            cmd.CommandText = sql;
            try
            {
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex) { Utils.Log.Add(ex); }
            cmd.Dispose();
        }
        /// <summary>
        /// Every value is bound as VarChar after Convert.ToString. A null becomes an empty string,
        /// a char becomes one character, and numbers use the current culture.
        /// </summary>
        private static void AddParameter(OracleCommand cmd, string name, object value)
        {
            OracleParameter prm = new OracleParameter(name, OracleDbType.VarChar);
            prm.Value = Convert.ToString(value);
            cmd.Parameters.Add(prm);
        }
        /// <summary>
        /// Copies the columns shared by all elements, skipping DBNull and trimming strings. Fields
        /// are read in a fixed order with ID last, and any exception is swallowed. A query that
        /// lacks one of these columns therefore stops filling at that column, and the elements
        /// after it keep their defaults.
        /// </summary>
        private static void SetElementParameters(OracleDataReader reader, AirspaceElement Element)
        {
            try
            {
                if (reader["Code"] != System.DBNull.Value)
                    Element.Code = (reader["Code"] as string).Trim();
                if (reader["CodeLat"] != System.DBNull.Value)
                    Element.CodeLat = (reader["CodeLat"] as string).Trim();
                if (reader["EffectDate"] != System.DBNull.Value)
                    Element.BeginDate = (DateTime)reader["EffectDate"];
                if (reader["ExpiryDate"] != System.DBNull.Value)
                    Element.EndDate = (DateTime)reader["ExpiryDate"];
                if (reader["UpdateDate"] != System.DBNull.Value)
                    Element.LastUpdate = (DateTime)reader["UpdateDate"];
                if (reader["Name"] != System.DBNull.Value)
                    Element.Name = (reader["Name"] as string).Trim();
                // Name is never left null once this line is reached.
                if (object.ReferenceEquals(null, Element.Name)) Element.Name = string.Empty;
                if (reader["ID"] != System.DBNull.Value)
                    Element.Id = (decimal)(int)(decimal)reader["ID"];
            }
            catch { }

        }
        /// <summary>
        /// Collects MVL points of repeated sectors in one LCP into the list, updating the progress
        /// text with a running row count. Existing points are matched in Manager.Map.Points by Id
        /// or Code.
        /// </summary>
        private void ImportPointsLCP(int lcpid, IList points)
        {
            int n = 0;
            ProcessState = "Импортирование точек...";
            string sql = "SELECT DISTINCT Points.Points_ID, POINTS.Namelat, PntHist.IcaoRus6 as Code, POINTS.NAMERUS as Name,  Points.Facility_ID,  Points.latitude, points.longitude, Points.MAGNDEVIATION, Points.ISRPTONQRY, Points.ISACP, Points.ISINOUT,  Points.ISINOUTSNG, Points.ISGATEWAY, Points.ISTRANSFERPOINT, Points.ISTRANSFERPOINT_APRT, Points.ISMVL,  Points.ISINARZ, Points.ISOUTARZ, Points.ISPNTRA, Points.ISPNTAIRWAY, Points.NUMBERCORRIDOR,  PntHist.icaorus6 FROM Points,PntHist,Segments,Sectors,SegmSec,Lcp WHERE sectors.lcp_id = :lcpid AND SEGMSEC.SECTORS_ID = sectors.sectors_id AND segmsec.segments_id = SEGMENTS.SEGMENTS_ID AND (SEGMENTS.POINTS1_ID = points.points_id OR SEGMENTS.POINTS2_ID = points.points_id) AND PntHist.points_id=Points.points_id AND  sysdate BETWEEN Points.begindate AND Points.enddate AND sysdate BETWEEN PntHist.pntbegindate AND PntHist.enddate AND sysdate BETWEEN sectors.begindate AND sectors.enddate AND sectors.isrepeated = 1 AND points.ismvl = 1 ORDER BY Points.namerus";
            OracleCommand cmd = new OracleCommand(sql);
            cmd.Connection = _connection;
            OracleDataReader reader = cmd.ExecuteReader();
            while (reader.Read())
            {
                // n counts every row read, including rows that are skipped.
                n++;
                try
                {
                    MapPoint p = GetPoint(reader);
                    AirspaceElementUpdateStatus w = CheckAirspaceElementUpdateStatus(p, Manager.Map.Points.List);
                    if (AirspaceElementUpdateStatus.NoUpdateNeeded == w) continue;
                    if (AirspaceElementUpdateStatus.UpdateNeeded != w) points.Add(p);
                }
                catch (Exception ex) { Utils.Log.Add(ex); }
                // Rows skipped by continue jump past this line, so the shown count advances only
                // for rows that are processed.
                ProcessState = "Импортирование точек..." + n.ToString();
            }
            reader.Close();
            reader.Dispose();
            cmd.Cancel();
            cmd.Dispose();
        }
        /// <summary>
        /// Builds a MapPoint from a points row. Coordinates and magnetic declination are divided by
        /// 3600, as in ImportBorder. Flag columns are unboxed as short and compared with 1.
        /// </summary>
        private MapPoint GetPoint(OracleDataReader reader)
        {
            double lat = (double)((decimal)reader["latitude"] / 3600);
            double lon = (double)((decimal)reader["longitude"] / 3600);
            MapPoint p = new MapPoint(Coordinate.FromGeographical(lat, lon));
            SetElementParameters(reader, p);
            // The as cast yields null when the corridor column is DBNull.
            p.CorridorNumber = reader["NUMBERCORRIDOR"] as string;
            p.IsACP = (short)reader["ISACP"] == 1;
            p.IsGateWay = (short)reader["ISGATEWAY"] == 1;
            p.IsInAirway = (short)reader["ISPNTAIRWAY"] == 1;
            p.IsInARZ = (short)reader["ISINARZ"] == 1;
            p.IsInOut = (short)reader["ISINOUT"] == 1;
            p.IsInOutCIS = (short)reader["ISINOUTSNG"] == 1;
            p.IsInRA = (short)reader["ISPNTRA"] == 1;
            p.IsOutARZ = (short)reader["ISOUTARZ"] == 1;
            p.IsTransferPoint = (short)reader["ISTRANSFERPOINT"] == 1;
            p.IsTransferPoint_ACP = (short)reader["ISTRANSFERPOINT_APRT"] == 1;
            p.MagneticDeclination = (double)((decimal)reader["MAGNDEVIATION"] / 3600);

            // ACP points and points with a four-character Code become Airport. Others are typed by
            // GetPointType. A null Code throws here, and the callers log and skip the row.
            p.Type = p.IsACP ? FacilityType.Airport : (4 == p.Code.Length ? FacilityType.Airport : GetPointType(reader["Facility_ID"], reader["ISRPTONQRY"]));
            return p;
        }
        /// <summary>
        /// With no facility, ISRPTONQRY 0 gives POD and any other value gives PDZ. Otherwise the
        /// facility code is narrowed to int, the listed codes give VORDME and all other codes give
        /// POD.
        /// </summary>
        private FacilityType GetPointType(object Facility, object IsRptOnQry)
        {
            if (System.DBNull.Value == Facility)
                return ((short)IsRptOnQry) == 0 ? FacilityType.POD : FacilityType.PDZ;
            {
                switch ((int)(decimal)Facility)
                {
                    case 1:
                    case 4:
                    case 5:
                    case 6:
                    case 9:
                    case 19:
                    case 20: return FacilityType.VORDME;
                    case 2:
                    case 3:
                    case 8:
                    case 10:
                    case 11:
                    case 12:
                    case 13:
                    case 14:
                    case 15:
                    case 16:
                    case 17:
                    case 18: return FacilityType.VORDME;
                    default: return FacilityType.POD;
                }
            }
        }

        /// <summary>
        /// Reads climb layer n. It starts where the last stored layer ended, or at 0 for the first,
        /// and ends at CLLVLn. Null columns read as 0. A layer with IAS 0 is not stored, and the
        /// next layer then starts from the previous stored one; with CLLVL1 30 and CLLVL2 100 the
        /// layers are 0 to 30 and 30 to 100.
        /// </summary>
        private void ImportACAscendLayer(OracleDataReader reader, List<AircraftCharacteristicsLayer> layers, int n)
        {
            AircraftCharacteristicsLayer layer = new AircraftCharacteristicsLayer();
            layer.LevelStart = layers.Count > 0 ? layers[layers.Count - 1].LevelEnd : (short)0;
            layer.LevelEnd = reader["CLLVL" + n] is System.DBNull ? (short)0 : (short)(decimal)reader["CLLVL" + n];
            layer.Gradient = reader["CLGRADIENT" + n] is System.DBNull ? (short)0 : (short)(decimal)reader["CLGRADIENT" + n];
            layer.IAS = reader["CLIAS" + n] is System.DBNull ? (short)0 : (short)(decimal)reader["CLIAS" + n];
            layer.Vy = reader["CLVY" + n] is System.DBNull ? (short)0 : (short)(decimal)reader["CLVY" + n];
            if (layer.IAS != 0) layers.Add(layer);
        }
        /// <summary>
        /// Reads descent layer n in reverse. It starts at DSLVLn and ends at the start of the last
        /// stored descent layer, or at cat.Hk for the first. With Hk 350, DSLVL1 200 and DSLVL2 100
        /// the layers are 200 to 350 and 100 to 200. Layers with IAS 0 are not stored.
        /// </summary>
        private void ImportACDescendLayer(OracleDataReader reader, AircraftPerformanceCategory cat, int n)
        {
            AircraftCharacteristicsLayer layer = new AircraftCharacteristicsLayer();
            layer.LevelStart = reader["DSLVL" + n] is System.DBNull ? (short)0 : (short)(decimal)reader["DSLVL" + n];
            layer.LevelEnd = cat.Descent.Count > 0 ? cat.Descent[cat.Descent.Count - 1].LevelStart : (short)cat.Hk;
            layer.Gradient = reader["DSGRADIENT" + n] is System.DBNull ? (short)0 : (short)(decimal)reader["DSGRADIENT" + n];
            layer.IAS = reader["DSIAS" + n] is System.DBNull ? (short)0 : (short)(decimal)reader["DSIAS" + n];
            layer.Vy = reader["DSVY" + n] is System.DBNull ? (short)0 : (short)(decimal)reader["DSVY" + n];
            if (layer.IAS != 0) cat.Descent.Add(layer);
        }
        /// <summary>
        /// Refills the static AircraftType lists: performance categories first, then aircraft types
        /// that refer to them. Each step has its own try, so a failed category load still lets
        /// types load. In that case the Categories[0] fallback throws on the empty list, and the
        /// type loop ends with a logged exception.
        /// </summary>
        public void ImportAircrafts()
        {
            bool isLic = true;
            AircraftType.Types.Clear();
            AircraftType.Categories.Clear();
            try
            {
                string sql = "SELECT ACFTCATP_ID, INITIAL_TYPE, CRUISE_SPD, NORM_CRUISE_LVL, MAX_IAS, MIN_IAS, V0, CLLVL1, CLGRADIENT1, CLIAS1, CLVY1, CLLVL2, CLGRADIENT2, CLIAS2, CLVY2, CLLVL3, CLGRADIENT3, CLIAS3, CLVY3, CLLVL4, CLGRADIENT4, CLIAS4, CLVY4, CLLVL5, CLGRADIENT5, CLIAS5, CLVY5, VP, DSLVL1, DSGRADIENT1, DSIAS1, DSVY1, DSLVL2, DSGRADIENT2, DSIAS2, DSVY2, DSLVL3, DSGRADIENT3, DSIAS3, DSVY3, DSLVL4, DSGRADIENT4, DSIAS4, DSVY4, DSLVL5, DSGRADIENT5, DSIAS5, DSVY5 FROM PTAPPVD.ACFTCATP ORDER BY ACFTCATP_ID";
                OracleCommand cmd = new OracleCommand(sql, _connection);
                OracleDataReader rd = cmd.ExecuteReader();
                while (rd.Read())
                {
                    AircraftPerformanceCategory cat = new AircraftPerformanceCategory();
                    cat.ID = (uint)(decimal)rd["ACFTCATP_ID"];
                    cat.BaseType = (string)rd["INITIAL_TYPE"];
                    cat.Vk = (short)(decimal)rd["CRUISE_SPD"];
                    // Hk must be set before the descent loop, because the first descent layer ends
                    // at it.
                    cat.Hk = (short)(decimal)rd["NORM_CRUISE_LVL"];
                    cat.MaxIAS = (short)(decimal)rd["MAX_IAS"];
                    cat.MinIAS = (short)(decimal)rd["MIN_IAS"];
                    cat.Vo = (short)(decimal)rd["V0"];
                    // Layers 1 to 5 are read in order, since each layer's start depends on the
                    // layer stored before it.
                    for (int i = 1; i <= 5; i++)
                        ImportACAscendLayer(rd, cat.Ascend, i);
                    cat.Vp = (short)(decimal)rd["VP"];
                    for (int i = 1; i <= 5; i++)
                        ImportACDescendLayer(rd, cat, i);
                    AircraftType.Categories.Add(cat);
                }
                rd.Close();
            }
            catch (Exception ex)
            {
                Utils.Log.Add(ex);
            }
            try
            {
                string sql = "SELECT ACFTHIST.ACFTHIST_ID, ACFTHIST.TACFT_TYPE, ACFTHIST.ICAOLAT4, ACFTHIST.ACFTBEGINDATE, ACFTHIST.ENDDATE, AIRCRAFT.NAMERUS, MAXIMUMWEIGHT, CRUISINGSPEED, RANGEAPPLIED, MAXFLYLEVEL, ASCENDRATE, DESCENDRATE, TURBULENCECAT, LANDINGSPEED, (SELECT distinct ACFTCATP_ID FROM PTAPPVD.ACFTCAT WHERE ACFTCAT.AIRCRAFT_ID = AIRCRAFT.AIRCRAFT_ID) AS ACFTCATP_ID FROM RUSPPVD.AIRCRAFT, RUSPPVD.ACFTHIST WHERE AIRCRAFT.ISDELETE = 0 AND AIRCRAFT.BEGINDATE < SYSDATE AND SYSDATE < AIRCRAFT.ENDDATE AND ACFTHIST.ISARCH = 0 AND ACFTHIST.ISDELETE = 0 AND ACFTHIST.ACFTBEGINDATE < SYSDATE AND SYSDATE < ACFTHIST.ENDDATE AND ACFTHIST.AIRCRAFT_ID = AIRCRAFT.AIRCRAFT_ID";
                OracleCommand cmd = new OracleCommand(sql, _connection);
                OracleDataReader rd = cmd.ExecuteReader();
                if (rd.ToString().Contains("Devart")) isLic = true;
                while (rd.Read())
                {
                    AircraftType t = new AircraftType();
                    t.Id = (decimal)(int)(decimal)rd["ACFTHIST_ID"];
                    t.Code = (string)rd["TACFT_TYPE"];
                    t.CodeLat = (string)rd["ICAOLAT4"];
                    t.BeginDate = (DateTime)rd["ACFTBEGINDATE"];
                    t.EndDate = (DateTime)rd["ENDDATE"];
                    t.Name = (string)rd["NAMERUS"];
                    t.Wmax = isLic ? (int)rd["MAXIMUMWEIGHT"] : (int)(decimal)rd["MAXIMUMWEIGHT"];
                    t.Vk = (short)(decimal)rd["CRUISINGSPEED"];
                    t.Dmax = (short)(decimal)rd["RANGEAPPLIED"];
                    t.Hmax = (short)(decimal)rd["MAXFLYLEVEL"];
                    t.Vn = (short)(decimal)rd["ASCENDRATE"];
                    t.Vs = (short)(decimal)rd["DESCENDRATE"];
                    // Only the first character of the turbulence category is kept. An empty string
                    // throws.
                    t.TurbulenceCategory = ((string)rd["TURBULENCECAT"])[0];
                    t.Vp = (short)(decimal)rd["LANDINGSPEED"];
                    // Column 14, counted from 0, is the ACFTCATP_ID subquery. A null there gives
                    // 0, which usually finds no category and leads to the speed lookup below.
                    uint catId = rd.IsDBNull(14) ? 0 : (uint)(decimal)rd["ACFTCATP_ID"];
                    t.Category = AircraftType.Categories.Find(c => c.ID == catId);
                    if (object.ReferenceEquals(null, t.Category))
                    {
                        // The category is picked from the row whose KMIN to KMAX range contains
                        // the cruise speed. ExecuteScalar takes the first column of the first row
                        // if several match, and returns null when none does.
                        sql = "SELECT ACFTCATP_ID FROM PTAPPVD.ACFTCATK WHERE (ISDELETE IS NULL OR ISDELETE = 0) AND :vk BETWEEN KMIN AND KMAX";
                        OracleCommand cmdcat = new OracleCommand(sql, _connection);
                        AddParameter(cmdcat, "vk", t.Vk.ToString());
                        object obj = cmdcat.ExecuteScalar();
                        if (!object.ReferenceEquals(null, obj))
                        {
                            catId = (uint)(decimal)obj;
                            // An id found in the database but not in the loaded categories leaves
                            // Category null.
                            t.Category = AircraftType.Categories.Find(c => c.ID == catId);
                        }
                        else
                            t.Category = AircraftType.Categories[0];
                    }
                    AircraftType.Types.Add(t);
                }
                rd.Close();
            }
            catch (Exception ex)
            {
                Utils.Log.Add(ex);
            }
        }
        /// <summary>
        /// Rebuilds the given map from scratch. It clears volumes, airways and points, opens the
        /// connection if needed, then imports border volumes, points and airways for the FIR chosen
        /// by the code literal in the queries. Airway segments are resolved against this map's own
        /// points. The connection is closed at the end, and a failing Open retry propagates with
        /// the map already cleared.
        /// </summary>
        public void ImportData(Map _map)
        {
            ProcessState = "Подготовка...";
            string strLog = string.Empty;
            ProcessMeter Timer = default(ProcessMeter); Timer.Start();
            int n = 0;
            _map.Volumes.Clear();
            _map.Airways.Clear();
            _map.Points.Clear();
            {
                ProcessState = "Соединение с сервером...";
                // Only opens the connection when it is not already open. Open's retry can throw
                // out of this method.
                if (_connection.State != ConnectionState.Open)
                    Open(Utils.Settings.ConnectionString);
                Utils.Settings.ControlArea.Split(',');
                #region Borders
                ProcessState = "Импортирование границ...";
                string sql = "SELECT BrdParms.brdparms_id, BrdParms.lowlevel,BrdParms.highlevel,BrdParms.unitaltitude FROM BrdParms,BrdZone,FIRS WHERE FIRS.icaorus4 = 'УХХХ' AND FIRS.brdzone_id = BrdZone.brdzone_id AND BrdParms.brdzone_id = BrdZone.brdzone_id AND BrdParms.isdelete = 0 AND SYSDATE BETWEEN BrdParms.BeginDate AND BrdParms.EndDate AND SYSDATE BETWEEN FIRS.EffectDate AND FIRS.ExpiryDate";
                OracleCommand cmdbrdparms = new OracleCommand(sql, _connection);
                cmdbrdparms.Parameters.Add("code", OracleDbType.NVarChar);
                sql = "SELECT latitude, longitude, linetype, isbeginpoint, latitudearc, longitudearc, azimutarc, radiusarckm, diamlit, diambig FROM BrdPnts WHERE brdparms_id = :brdprmid AND isdelete = 0 ORDER BY brdpointno";
                OracleCommand cmdbrdpnts = new OracleCommand(sql, _connection);
                cmdbrdpnts.Parameters.Add("brdprmid", OracleDbType.Decimal);
                OracleDataReader readerbrdparms = cmdbrdparms.ExecuteReader();
                while (readerbrdparms.Read())
                {
                        // Each current border parameter set becomes one Sector holding only its
                        // border, with no Id or Code set here.
                        Sector z = new Sector();
                        ImportBorder((decimal)readerbrdparms["brdparms_id"], z);
                        _map.Volumes.Add(z);
                }
                readerbrdparms.Close();
                readerbrdparms.Dispose();
                cmdbrdparms.Cancel();
                cmdbrdpnts.Dispose();
                cmdbrdparms.Dispose();
                #endregion Borders
                #region points
                ProcessState = "Импортирование точек...";
                sql = "SELECT DISTINCT Points.Points_ID, POINTS.Namelat, PntHist.IcaoRus6 as Code, POINTS.NAMERUS as Name,  Points.Facility_ID,  Points.latitude, points.longitude, Points.MAGNDEVIATION, Points.ISRPTONQRY, Points.ISACP, Points.ISINOUT,  Points.ISINOUTSNG, Points.ISGATEWAY, Points.ISTRANSFERPOINT, Points.ISTRANSFERPOINT_APRT, Points.ISMVL,  Points.ISINARZ, Points.ISOUTARZ, Points.ISPNTRA, Points.ISPNTAIRWAY, Points.NUMBERCORRIDOR,  PntHist.icaorus6 FROM Points,PntHist,Segments,Sectors,SegmSec,Firs,ZC WHERE firs.states_id = 94 AND sectors.firs_id = firs.firs_id AND SEGMSEC.SECTORS_ID = sectors.sectors_id AND segmsec.segments_id = SEGMENTS.SEGMENTS_ID AND (SEGMENTS.POINTS1_ID = points.points_id OR SEGMENTS.POINTS2_ID = points.points_id) AND PntHist.points_id=Points.points_id AND  ZC.ZC_ID=FIRS.ZC_ID AND firs.icaorus4 = 'УХХХ' AND sysdate BETWEEN Points.begindate AND Points.enddate AND sysdate BETWEEN PntHist.pntbegindate AND PntHist.enddate AND sysdate BETWEEN sectors.begindate AND sectors.enddate AND sectors.isrepeated = 1 AND points.ismvl=0 ORDER BY Points.namelat";
                OracleCommand cmdpoints = new OracleCommand(sql);
                cmdpoints.Connection = _connection;
                OracleDataReader readerpoints = cmdpoints.ExecuteReader();
                while (readerpoints.Read())
                {
                    n++;
                    try
                    {
                        // Points_ID is returned by the provider as decimal and narrowed to int.
                        int Points_ID = (int)(decimal)readerpoints["Points_ID"];
                        string Code = readerpoints["Code"] as string;
                        string Name = readerpoints["Name"] as string;
                        double lat = (double)((decimal)readerpoints["latitude"] / 3600);
                        double lon = (double)((decimal)readerpoints["longitude"] / 3600);
                        double magdevi = (double)((decimal)readerpoints["MAGNDEVIATION"] / 3600);
                        // ACP points are created as Airport, and all other points as MapPoint.
                        MapPoint p = (short)readerpoints["IsAcp"] == 1 ? new Airport(Coordinate.FromGeographical(lat, lon)) : new MapPoint(Coordinate.FromGeographical(lat, lon));
                        p.Id = Points_ID;
                        // A null Name or Code throws here. The point is logged and skipped, and
                        // the counter still advances.
                        p.Name = Name.Trim();
                        p.Code = Code.Trim();
                        // LastUpdate is set to the current time. When this map is later the
                        // comparison list, imported rows with earlier update dates report
                        // NoUpdateNeeded.
                        p.LastUpdate = DateTime.Now;
                        p.MagneticDeclination = magdevi;
                        if (p is Airport)
                            _map.Points.Add(p as Airport);
                        else _map.Points.Add(p);
                    }
                    catch (Exception ex)
                    {
                        Utils.Log.Add(ex);
                    }
                    ProcessState = "Импортирование точек..." + n.ToString();
                }
                readerpoints.Close();
                readerpoints.Dispose();
                cmdpoints.Cancel();
                cmdpoints.Dispose();
                #endregion points
                // список существующих трасс
                #region Airways
                ProcessState = "Импортирование трасс...";
                sql = "SELECT DISTINCT Airways.airways_id, Airways.icaorus6, Airways.Waytype, Airways.TypeLevel, Airways.ISCOMPLETION FROM Airways,Airwsegm,Segments,SegmSec,Sectors,Firs,Points WHERE Airways.airways_id = Airwsegm.airways_id AND Airwsegm.segments_id = Segments.segments_id AND SEGMENTS.SEGMENTS_ID = segmsec.segments_id AND SEGMSEC.SECTORS_ID = sectors.sectors_id AND sectors.firs_id = firs.firs_id AND (SEGMENTS.POINTS1_ID = points.points_id OR SEGMENTS.POINTS2_ID = points.points_id) AND sysdate BETWEEN Points.begindate AND Points.enddate AND sysdate BETWEEN sectors.begindate AND sectors.enddate AND sysdate BETWEEN Airwsegm.begindate AND Airwsegm.enddate AND sysdate BETWEEN Airways.begindate AND Airways.enddate AND points.ismvl = 0 AND firs.icaorus4 = 'УХХХ' AND Airways.Waytype <> 2 AND Airways.Waytype <> 3 ORDER BY Airways.Airways_id";
                OracleCommand cmdairways = new OracleCommand(sql);
                cmdairways.Connection = _connection;
                OracleDataReader readerairways = cmdairways.ExecuteReader();
                while (readerairways.Read())
                {
                    bool isBreak = false;
                    decimal AIRWAYS_ID = (decimal)readerairways["airways_id"];
                    string ICAORUS6 = (string)readerairways["icaorus6"];
                    Airway A = new Airway();
                    A.Code = ICAORUS6.Trim();
                    ProcessState = "Импортирование " + A.Code + "...";
                    OracleCommand cmdairwayparts = new OracleCommand();
                    cmdairwayparts.Connection = _connection;
                    // The RuleLevl join keeps only segments with a RuleLevl row and can repeat a
                    // segment. The duplicate check below absorbs the repeats.
                    cmdairwayparts.CommandText = "SELECT Airwsegm.Direction, Airwsegm.Width,  Airwsegm.segmentno, Airwsegm.ISGAP,  Airwsegm.ISEXCEPTION,  Segments.points1_id, Segments.points2_id, Segments.DISTANCE, Segments.DIRECTMAGNETICTRAC,  Segments.RETURNMAGNETICTRAC, Segments.DIRECTTRUETRACK, Segments.RETURNTRUETRACK,  Segments.ISSEGMMVL  FROM Airwsegm, Segments, RuleLevl WHERE  Airwsegm.airways_id = :AW_ID AND Airwsegm.segments_id = Segments.segments_id AND RuleLevl.AIRWSEGM_ID = Airwsegm.AIRWSEGM_ID AND sysdate BETWEEN Airwsegm.begindate AND Airwsegm.enddate AND Airwsegm.isdelete = 0  ORDER BY Airwsegm.segmentno";
                    cmdairwayparts.Parameters.Add(new OracleParameter("AW_ID", OracleDbType.Decimal));
                    cmdairwayparts.Parameters[0].Value = AIRWAYS_ID;
                    OracleDataReader readerairwayparts = cmdairwayparts.ExecuteReader();
                    while (readerairwayparts.Read() && !isBreak)
                    {
                        decimal point1_id = (decimal)readerairwayparts["points1_id"];
                        decimal point2_id = (decimal)readerairwayparts["points2_id"];
                        // Endpoints are looked up in the map being rebuilt, so the points region
                        // must run first.
                        MapPoint p1 = _map.FindPoint(point1_id);
                        MapPoint p2 = _map.FindPoint(point2_id);
                        // p2 is added only when p1 was found. Points are appended in segment
                        // order, and ContainsByRE filters duplicates.
                        if (!object.ReferenceEquals(null, p1))
                        {
                            if (!A.Points.ContainsByRE(p1))
                                A.Points.Add(p1);
                            if (!object.ReferenceEquals(null, p2) && !A.Points.ContainsByRE(p2))
                                A.Points.Add(p2);
                        }
                    }
                    // Airways with fewer than two resolved points are dropped. Only Code is set on
                    // each airway.
                    if (A.Points.Count > 1)
                        _map.Airways.Add(A);
                    readerairwayparts.Close();
                    readerairwayparts.Dispose();
                    cmdairwayparts.Cancel();
                    cmdairwayparts.Dispose();
                }
                readerairways.Close();
                readerairways.Dispose();
                cmdairways.Cancel();
                cmdairways.Dispose();
                // The shared connection is closed, so later imports need Open again.
                _connection.Close();
                #endregion Airways
            }
            ProcessState = "Готово. " + strLog;
        }
        #endregion
        /// <summary>
        /// Points match on Id or Code, and List.Find returns the first match. A point with Id 5 and
        /// Code "ABC" matches an existing Id 7 with Code "ABC".
        /// </summary>
        public AirspaceElementUpdateStatus CheckAirspaceElementUpdateStatus(AirspaceElement element, List<MapPoint> list)
        {
            return CheckAirspaceElementUpdateStatus(list.Find(ae => (ae.Id == element.Id) || (ae.Code == element.Code)), element);
        }
        /// <summary>
        /// Airways match on Id alone.
        /// </summary>
        public AirspaceElementUpdateStatus CheckAirspaceElementUpdateStatus(AirspaceElement element, List<Airway> list)
        {
            return CheckAirspaceElementUpdateStatus(list.Find(ae => ae.Id == element.Id), element);
        }
        /// <summary>
        /// Volumes need both Id and Code to match, so the same Id under a different Code counts as
        /// new.
        /// </summary>
        public AirspaceElementUpdateStatus CheckAirspaceElementUpdateStatus(AirspaceElement element, List<AirspaceVolume> list)
        {
            return CheckAirspaceElementUpdateStatus(list.Find(ae => (ae.Id == element.Id && ae.Code == element.Code)), element);
        }
        /// <summary>
        /// No existing element gives AddNeeded. A strictly later LastUpdate on the new element
        /// gives UpdateNeeded. Equal or earlier times give NoUpdateNeeded.
        /// </summary>
        public AirspaceElementUpdateStatus CheckAirspaceElementUpdateStatus(AirspaceElement existing, AirspaceElement newbee)
        {
            if (object.ReferenceEquals(null, existing))
                return AirspaceElementUpdateStatus.AddNeeded;
            if (existing.LastUpdate < newbee.LastUpdate)
                return AirspaceElementUpdateStatus.UpdateNeeded;
            return AirspaceElementUpdateStatus.NoUpdateNeeded;
        }
        #region load rpls
        /// <summary>
        /// Loads up to 1000 repetitive flight plans from rows with ACTION '+'. Any exception ends
        /// reading and is swallowed, returning whatever was collected. Null columns read as empty
        /// strings, 0 or DateTime.MinValue through the helpers below.
        /// </summary>
        public List<FlightInfo> LoadRPLs()
        {
            List<FlightInfo> list = new List<FlightInfo>();
            string sql = "SELECT IN_RPL_ID as ID, ACFT_IDENT_S as CODE, FROMRPL, UNTILRPL, DEP_DAYS, DEP_TIME_PLAN, FLY_TIME, DEP_AD, DEST_AD, AIRCRAFT, ROUTEMESSAGE, EET, POINT_IN, POINT_OUT, FLYLEVEL, SPEED, TIME_IN, TIME_OUT, POINTS_IN_OUT, STS, UPDATEDATE, RPL_TEXT FROM IN_RPL WHERE ACTION = '+'";
            try
            {
                OracleCommand cmd = new OracleCommand(sql, _connection);
                OracleDataReader rd = cmd.ExecuteReader();
                while (rd.Read())
                {
                    FlightInfo fi = new FlightInfo();
                    fi.DepartureAirport = GetString(rd, "DEP_AD");
                    fi.ArrivialAirport = GetString(rd, "DEST_AD");
                    // FLYLEVEL 350 gives "S350". A null level gives "S0".
                    fi.AltitudeStr = "S" + GetDecimalAsInt32(rd, "FLYLEVEL").ToString();
                    fi.DepartureTime = GetString(rd, "DEP_TIME_PLAN");
                    fi.FlightNumber = GetString(rd, "CODE");
                    fi.IsRPL = true;
                    fi.Key = (decimal)GetDecimalAsInt32(rd, "ID");
                    fi.STS = string.Empty;
                    fi.UpdateDate = GetDateTime(rd, "UPDATEDATE");
                    fi.PointIn = GetString(rd, "POINT_IN");
                    fi.PointOut = GetString(rd, "POINT_OUT");
                    fi.Route = GetString(rd, "ROUTEMESSAGE");
                    fi.RPLDays = GetString(rd, "DEP_DAYS");
                    fi.RPLEnd = GetDateTime(rd, "UNTILRPL");
                    fi.RPLStart = GetDateTime(rd, "FROMRPL");
                    // SPEED 850 gives "K850", with no padding.
                    fi.SpeedStr = "K" + GetDecimalAsInt32(rd, "SPEED").ToString();
                    fi.TelegramType = TelegramType.Undefined;
                    fi.Text = GetString(rd, "RPL_TEXT");
                    fi.FlyTime = GetString(rd, "FLY_TIME");
                    fi.TimeIn = GetString(rd, "TIME_IN");
                    fi.AircraftTypeCode = GetString(rd, "AIRCRAFT");
                    // The whole route text is parsed as field 15. A null route column gives an
                    // empty string, not null.
                    fi.Field15 = Field.Create<Field15Field>(null, fi.Route, 0, fi.Route.Length - 1);
                    string eet = GetString(rd, "EET");
                    string poi = GetString(rd, "POINTS_IN_OUT");
                    // When both parts exist they are joined as EET, a space, the points text and a
                    // trailing space.
                    if (!string.IsNullOrEmpty(eet) && !string.IsNullOrEmpty(poi)) eet += (" " + poi + " ");
                    // Time in is derived from the EET text only when the row gave no TIME_IN and
                    // EET text is available.
                    if (string.IsNullOrEmpty(fi.TimeIn) && !string.IsNullOrEmpty(eet))
                    {
                        Field15Field f = Field.Create<Field15Field>(null, eet, 0, eet.Length - 1);
                        IcaoFlightDataProvider.GetTimeInFromF18EET(fi, f);
                    }
                    list.Add(fi);
                    // Reading stops once the 1000th entry has been added.
                    if (1000 <= list.Count) break;
                }
            }
            catch (Exception) { }
            return list;
        }

        /// <summary>
        /// DBNull gives default(T). Any other value is unboxed, so T must be the exact boxed type;
        /// a decimal column read as int throws InvalidCastException.
        /// </summary>
        public T GetValue<T>(OracleDataReader reader, string prmName)
        {
            object o = reader[prmName];
            if (System.DBNull.Value == o) return default(T);
            return (T)o;
        }
        public string GetString(OracleDataReader reader, string prmName)
        {
            object o = reader[prmName];
            // Returns an empty string rather than null, so callers can take Length of a null
            // column safely.
            if (System.DBNull.Value == o) return string.Empty;
            return (string)o;
        }
        public int GetDecimalAsInt32(OracleDataReader reader, string prmName)
        {
            object o = reader[prmName];
            // DBNull gives 0. Any fraction is truncated, and a value beyond the int range throws
            // OverflowException.
            if (System.DBNull.Value == o) return 0;
            return (int)(decimal)o;
        }
        public DateTime GetDateTime(OracleDataReader reader, string prmName)
        {
            object o = reader[prmName];
            // DBNull gives DateTime.MinValue, the same unset marker GetBordersIDs tests for.
            if (System.DBNull.Value == o) return DateTime.MinValue;
            return (DateTime)o;
        }
        #endregion load rpls
        /// <summary>
        /// Shared and created once. Upload uses it so that inlined numbers always use '.' as the
        /// decimal separator, whatever the machine's culture.
        /// </summary>
        protected static System.Globalization.CultureInfo _culture = System.Globalization.CultureInfo.CreateSpecificCulture("en-US");
    }
}

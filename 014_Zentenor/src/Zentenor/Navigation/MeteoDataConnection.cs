/*
 * Reads and writes wind forecast and climate data in an Oracle database through one NHibernate
 * session held in a static field. The first method that finds that session null opens it. Reads
 * return wind interpolated at a point between grid cells, using bilinear or linear weights over
 * neighbouring cell ids, or lists of the forecasts, heights, time limits and configuration values
 * that are stored. A load runs in order: InsertMeteoConfig creates a LOADING configuration row and
 * returns its id, InsertMeteoData or InsertMeteoClim send the grid in chunked stored-procedure
 * calls, and MeteoConfigUpdate then sets the row's status to OK. Most methods catch failures, log
 * them and return null, zero or false, while some let exceptions reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BaseCommonLibrary;
using NHibernate;
using NHibernate.Linq;
using Meteo;
using System.Data;
using System.Data.OracleClient;
using System.Windows.Forms;


namespace Zentenor.Navigation
{
    /// <summary>Класс, связывающий программу с базой данных
    /// осуществляет ключевые функции работы с базой данных</summary>
    public class MeteoDataConnection : Meteo.IMeteoDataConnection
    {
        /// <summary>Связь с текущем экземпляром данных для полей</summary>
        public static MeteoDataConnection Current;

        /// <summary>
        /// Запись ошибки в файл
        /// </summary>
        /// <param name="error">Ошибка</param>
        private void printExeption(Exception error)
        {
            //записать первоначальную ошибку

            Utils.Log.Add(error);

            // The empty loop only moves error down to the innermost exception of the chain, so
            // nothing is logged for the levels in between.
            for (; error.InnerException != null; error = error.InnerException)
            {
                //могли бы записать и просто через innerexception, но промежуточные шаги тоже будут полезны
            }
            // Logs the innermost exception after the outermost one was logged above; when there is
            // no inner exception, the same one is logged twice.
            Utils.Log.Add(error);
        }

        /// <summary>
        /// Static, so every instance shares one session: whichever instance opens it first supplies
        /// it to all the others, and nothing in this class closes or reopens it once it is set.
        /// </summary>
        private static ISession _session;

        /// <returns>Сессия подключения к БД</returns>
        /// <remarks>При возникновении ошибки примет null</remarks>
        /// <summary>Метод устанавливающий подключение к базе данных</summary>
        private ISession open()
        {
            try
            {
                Devart.Data.Oracle.OracleUtils.OracleClientCompatible = true;
                // Запись сессии в поле для дальнейшего использования
                if (ShowProgressHandler.Default != null)
                    ShowProgressHandler.DefaultUpdate(-1, @"Подключение...", 1);
                // If this throws, _session keeps its previous value and open returns null.
                // getGridStep, loadMconf and GetAllMeteo check that result; the other methods go
                // on with whatever _session holds.
                _session = NHibernateModel.SessionHelper.OpenSession;
                if (ShowProgressHandler.Default != null)
                    ShowProgressHandler.DefaultUpdate(-1, @"Подключен", 1);

                // Current is assigned only after a successful open, so it refers to the instance
                // that last opened the shared session.
                Current = this;
            }
            catch (Exception ex)
            {
                printExeption(ex);
                return null;
            }

            return _session;

        }

        /// <returns>Данные о выбранном метеопрогнозе</returns>
        /// <remarks>В случае ошибки формирует ошибку</remarks>
        /// <summary>Метод выгрузки информации о грид-ячейке в зависимости от даты и времени</summary>
        public MeteoCellData GetDataWind(int cellId, decimal altitude, decimal analysisPeriod, int MConfId, double Dlat, double Dlong)
        {
            // Lazy open, as in every public method; the return value of open is not checked here.
            if (_session == null)
            {
                open();
            }

            MeteoCellData res = new MeteoCellData();

            // Fetches the four corners of the grid square, which are cellId, cellId+1, cellId+288
            // and cellId+289, filtered by height, forecast period and configuration. Sorting by
            // CellId puts them in exactly that order, and the weights below depend on it.
            var cells = _session.Query<ZENDALOR.NHibernateModel.MeteoData>()


                    .Where(p => ((p.CellId == (decimal?)cellId || p.CellId == ((decimal?)(cellId + 288)))
                        || (p.CellId == ((decimal?)(cellId + 1)) || p.CellId == ((decimal?)(cellId + 289))))
                        && p.Height == (decimal?)altitude
                        && p.Forecast == (decimal?)analysisPeriod
                        && p.MConfId == (decimal?)MConfId
                    )

                    .Select(p => new { p.U, p.V, p.CellId })
                    .OrderBy(p => p.CellId)
                    .ToList();

            // Any count other than four, from a missing corner or from duplicate rows, gives null
            // instead of a partial interpolation.
            if (cells.Count != 4)
                return null;

            // Bilinear weights: cells[0] gets (1-Dlong)(1-Dlat), cells[1] gets (1-Dlat)Dlong,
            // cells[2] gets (1-Dlong)Dlat and cells[3] gets Dlat·Dlong. With U = 0, 4, 8, 12, Dlat
            // 0.5 and Dlong 0.25, the weights 0.375, 0.125, 0.375, 0.125 give 0.5 + 3 + 1.5 = 5.
            res.U = (float)(((cells[0].U * (1 - Dlong)) * (1 - Dlat) + (cells[1].U) * (1 - Dlat) * (Dlong) + (cells[2].U * (1 - Dlong) * Dlat) + (cells[3].U * Dlat * Dlong)));
            res.V = (float)(((cells[0].V * (1 - Dlong)) * (1 - Dlat) + (cells[1].V) * (1 - Dlat) * (Dlong) + (cells[2].V * (1 - Dlong) * Dlat) + (cells[3].V * Dlat * Dlong)));

            // Only U and V are filled; every other field of res keeps its default.
            return res;

        }

        /// <returns>Данные о выбранном климатическом метеопрогнозе</returns>
        /// <remarks>В случае ошибки формирует ошибку</remarks>
        /// <summary>Метод выгрузки информации о грид-ячейке в зависимости от даты и времени</summary>
        public MeteoCellClim GetClimWind(int cellId, decimal altitude, DateTime flyDate, int MConfId, double Dlat, double Dlong)
        {
            if (_session == null)
            {
                open();
            }

            // Starts as a zero wind for the requested point. The interpolation branches overwrite
            // U and V, and the exact branch replaces the object.
            MeteoCellClim cell = new MeteoCellClim(0, 0, (int)altitude, cellId, flyDate);

            // Picks the query size from the offsets: zero in both axes needs one row, zero in one
            // axis needs two, otherwise four. The comparison with 0 is exact, so a tiny nonzero
            // offset takes the four-cell path.
            if (Dlat == 0 && Dlong == 0)
            {
                try
                {
                    //значения совпадают выбираем не линейно
                    var q = _session.Query<ZENDALOR.NHibernateModel.MeteoClim>().Where(p => p.CellId == cellId && p.Height == altitude && p.Date == flyDate && p.MConfId == MConfId)
                        .Select(p => new { p.U, p.V }).First();
                    // First throws when no row matches, and the catch turns that into a logged
                    // null.
                    cell = new MeteoCellClim((float)q.U, (float)q.V, (int)altitude, cellId, flyDate);
                }
                catch (Exception ex)
                {
                    printExeption(ex);
                    return null;
                }

                return cell;
            }
            else if (Dlat == 0)
            {
                //широта совпадает, выбираем линейно по долготе

                try
                {
                    // Reads the cell and its neighbour cellId+1 along longitude, ordered so that
                    // rows[0] is cellId.
                    var query = _session.Query<ZENDALOR.NHibernateModel.MeteoClim>()
                        .Where(p => (p.CellId == ((decimal)cellId)
                            || p.CellId == ((decimal)(cellId + 1)))
                            && p.Height == altitude
                            && p.Date == flyDate
                            && p.MConfId == ((decimal)MConfId))
                        .Select(p => new { p.U, p.V, p.CellId })

                        .OrderBy(p => p.CellId);

                    var rows = query.ToList();

                    // Any count other than two returns null without logging.
                    if (rows.Count != 2)
                    {
                        return null;
                    }
                    // Linear interpolation: with U = 2 at cellId, U = 6 at cellId+1 and Dlong
                    // 0.25, the result is 2 + 4·0.25 = 3.
                    cell.U = (float)((rows[0].U + (rows[1].U - rows[0].U) * Dlong));

                    cell.V = (float)((rows[0].V + (rows[1].V - rows[0].V) * Dlong));
                }
                catch (Exception ex)
                {
                    printExeption(ex);
                    return null;
                }

                return cell;

            }
            else if (Dlong == 0)
            {
                //долгота совпадает, выбираем линейно по широте

                try
                {
                    // Same as the longitude case, but the neighbour is cellId+288 and the weight
                    // is Dlat.
                    var query = _session.Query<ZENDALOR.NHibernateModel.MeteoClim>()
                        .Where(p => (p.CellId == ((decimal)cellId)
                            || p.CellId == ((decimal)(cellId + 288)))
                            && p.Height == altitude
                            && p.Date == flyDate
                            && p.MConfId == ((decimal)MConfId))
                        .Select(p => new { p.U, p.V, p.CellId })

                        .OrderBy(p => p.CellId);

                    var rows = query.ToList();

                    if (rows.Count != 2)
                    {
                        return null;
                    }

                    cell.U = (float)((rows[0].U + (rows[1].U - rows[0].U) * Dlat));

                    cell.V = (float)((rows[0].V + (rows[1].V - rows[0].V) * Dlat));
                }
                catch (Exception ex)
                {
                    printExeption(ex);
                    return null;
                }

                return cell;
            }
            else
            {

                // This four-cell query has no try block, so database errors here reach the caller
                // instead of being logged.
                var clims = _session.Query<ZENDALOR.NHibernateModel.MeteoClim>()
                    .Where(p =>
                        (p.CellId == ((decimal)cellId)
                        || p.CellId == ((decimal)(cellId + 288))
                        || p.CellId == ((decimal)(cellId + 1))
                        || p.CellId == ((decimal)(cellId + 289)))
                        && p.Height == altitude
                        && p.Date == flyDate
                        && p.MConfId == ((decimal)MConfId))
                    .Select(p => new { p.U, p.V, p.CellId })
                    .OrderBy(p => p.CellId).ToList();

                if (clims.Count != 4)
                {
                    return null;
                }

                // Gives the same bilinear result as GetDataWind, written as a base value plus
                // corrections. With U = 0, 4, 8, 12, Dlong 0.25 and Dlat 0.5: 0 + 1 + 4 +
                // (0-4+12-8)·0.125 = 5.
                cell.U = 
                (float)(
                (clims[0].U) +
                ((clims[1].U - clims[0].U) * Dlong) +
                ((clims[2].U - clims[0].U) * Dlat) +
                ((clims[0].U - clims[1].U + clims[3].U - clims[2].U) * Dlat * Dlong));

                cell.V = 
                (float)(
                (clims[0].V) +
                ((clims[1].V - clims[0].V) * Dlong) +
                ((clims[2].V - clims[0].V) * Dlat) +
                ((clims[0].V - clims[1].V + clims[3].V - clims[2].V) * Dlat * Dlong));
                return cell;

            }
        }

        /// <summary>
        /// Returns the distinct forecast periods stored for mConfId in ascending order. Each value
        /// is unboxed as decimal before the int cast, so a provider returning another numeric type
        /// throws InvalidCastException, and nothing here catches it.
        /// </summary>
        public List<int> LoadForecasts(int mConfId)
        {
            if (_session == null)
            {
                open();
            }

            var query = _session.CreateSQLQuery(@"select distinct forecast from meteo_data where mconf_id=:mConfId order by forecast")
                .SetParameter("mConfId", mConfId);

            var list = query.List();

            var array = new List<int>();

            for (int i = 0; i < list.Count; i++)
                array.Add((int)(decimal)list[i]);

            return array;
        }

        /// <summary>
        /// Like LoadForecasts but for heights, with useClim choosing meteo_clim or meteo_data. Only
        /// one of two fixed table names is concatenated into the SQL; the id is bound as a
        /// parameter.
        /// </summary>
        public List<int> LoadHeights(bool useClim, int mConfId)
        {
            if (_session == null)
            {
                open();
            }

            var query = _session.CreateSQLQuery(@"select distinct height from meteo_" + (useClim ? "clim" : "data") + " where mconf_id=:mConfId order by height")
                .SetParameter("mConfId", mConfId);

            var list = query.List();

            var array = new List<int>();

            for (int i = 0; i < list.Count; i++)
                array.Add((int)(decimal)list[i]);

            return array;
        }

        /// <summary>
        /// Returns the span of forecasts for mConfId as absolute times: the configuration's base
        /// date plus the smallest and largest forecast offsets, in hours. mConfId is passed by ref
        /// but is never changed.
        /// </summary>
        public List<DateTime> selectAnalizRange(ref int mConfId)
        {
            if (_session == null)
            {
                open();
            }

            // Copied to a local because a ref parameter cannot be used inside the lambda below.
            int mConfIdLocal = mConfId;

            try {

            // First throws when no configuration has this id; the catch then logs and returns
            // null.
            var query1 = _session.Query<ZENDALOR.NHibernateModel.MeteoConfig>()
                .Where(p => p.MConfId == mConfIdLocal)
                .Select(p=>new{p.DateForcst})
                .First();

            // .Value throws when the stored base date is null, which also ends in a logged null.
            DateTime date_forecast = query1.DateForcst.Value;

            IQuery limitsQuery = _session.CreateSQLQuery("select max(forecast) maxV ,min(forecast) minV from meteo_data md where md.mconf_id=:mConfId")
                .SetParameter("mConfId", mConfIdLocal);

            // Aliases are in order max, min, so limits[0] is the largest forecast offset. minLimit
            // is therefore built from the max and maxLimit from the min. This query reads only the
            // meteo_data rows of the given mConfId.
            var limits = (object[])limitsQuery.List()[0];

            DateTime minLimit = date_forecast.AddHours((double)(decimal)limits[0]);
            DateTime maxLimit = date_forecast.AddHours((double)(decimal)limits[1]);

            // The returned list is ascending. With base time H and forecasts from 6 to 48, limits
            // is {48, 6}, maxLimit is H+6h, minLimit is H+48h, and the list is {H+6h, H+48h}.
            return new List<DateTime>() { maxLimit, minLimit };

            }catch(Exception ex)
            {
                printExeption(ex);

                return null;
            }
        }

        /// <summary>
        /// Returns the grid step stored in net_type for a configuration. It returns null when the
        /// session cannot open, when no configuration can be chosen, or when the query fails.
        /// </summary>
        public double? getGridStep(bool useClimate, ref int mConfId)
        {
            if (_session == null && open() == null)
            {
                return null;
            }

            try {
                // Zero means no configuration has been chosen yet. loadMconf picks one, and the id
                // is written back through the ref parameter for the caller to reuse. A 0 returned
                // by a failed InsertMeteoConfig also takes this path.
                if (mConfId == 0)
                {
                    var r = loadMconf(useClimate);
                    if (r == null)
                        return null;
                    else mConfId = r.Value; 
                }

                IQuery q1 = _session.CreateSQLQuery(@"select net_type from meteo_config where mconf_id = :mConfId")
                    .SetParameter("mConfId", mConfId);
                // An empty result makes list[0] throw, and the catch turns that into null.
                var list = q1.List();

                // net_type is the step in degrees, as InsertMeteoConfig stores it (file.GridStep = Di/1000)
                return (double)(decimal)(list[0]);
            }
            catch (Exception ex)
            {
                printExeption(ex);

                return null;
            }
        }
	
        /// <summary>
        /// Returns the id of a configuration that has rows in the chosen table and whose status
        /// contains OK. That test matches both OK and OK with errors, the two values
        /// MeteoConfigUpdate writes.
        /// </summary>
        public int? loadMconf(bool useClimate)
        {
            if (_session == null && open() == null)
            {
                return null;
            }

            try {

            // rownum=1 makes Oracle stop after the first joined row. There is no ORDER BY, so
            // which matching configuration comes back is not fixed.
            IQuery query = _session.CreateSQLQuery(@"select mc.mconf_id from meteo_" + (useClimate ? "clim" : "data") + " md, meteo_config mc where rownum=1 and md.mconf_id=mc.mconf_id and instr(mc.status,'OK')>0");
            var list = query.List();

            if (list.Count != 1)
            {
                Utils.Log.Add("Не удалось загрузить идентификатор метео-прогноза MConfID", LogRecordType.Error);
                return null;
            }

            return (int)(decimal)list[0];
            }
            catch (Exception ex)
            {
                // Logs only the outer exception, unlike printExeption.
                Utils.Log.Add(ex);
                return null;
            }
        }

		/// <summary>
		/// Outputs the range of cell ids. Both outs are set to 0 first, so they hold 0 whenever
		/// false is returned.
		/// </summary>
		public bool LoadMaxMinCellId(bool useClimate, int mConfId, out int minCellId, out int maxCellId) 
		{
			minCellId = 0;
			maxCellId = 0;

			if (_session == null)
            {
                open();
            }

			try
			{
				IList<object[]> list;
				// For climate, the range is computed from meteo_clim for mConfId; the inner
				// conditional always yields clim in this branch. Otherwise the range is read from
				// meteo_certain_info and mConfId is not used.
				if (useClimate)
					list = _session.CreateSQLQuery(@"select min(cell_id),max(cell_id) from meteo_" + (useClimate ? "clim" : "data")  + " where mconf_id=:mConfId").SetParameter("mConfId", mConfId).List<object[]>();
				else
					list = _session.CreateSQLQuery(@"select min_cell,max_cell from meteo_certain_info").List<object[]>();

				// An empty list throws here, and the method returns false.
				minCellId = (int)(decimal)list[0][0];
                maxCellId = (int)(decimal)list[0][1];
			}
			catch (Exception ex)
			{
                // Errors go to the console, not to the log that printExeption writes to.
                Utils.WriteLineToConsole(ex.StackTrace);
                Utils.WriteLineToConsole(ex.Message);
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// Fills all forecast metadata from meteo_certain_info in one query. The single values come
		/// from the first row; forecasts and heights collect the non-null values of every row, in
		/// row order and with duplicates kept.
		/// </summary>
		public bool LoadCertainInfo(ref int mConfId, ref int minCellId, ref int maxCellId, ref List<int> forecasts, ref List<int> heights, ref double gridStep, ref DateTime dateForecast)
		{
			if (_session == null)
            {
                open();
            }

			try
			{
                // The value types depend on the connection class. When its full type name contains
                // Devart, forecast and height arrive as int, otherwise as decimal.
                var isDevart = _session.Connection.GetType().FullName.Contains("Devart");

				IList<object[]> list = _session.CreateSQLQuery(@"select MCONF_ID,MIN_CELL,MAX_CELL,FORECAST,HEIGHT,NET_TYPE,DATE_FORCST from meteo_certain_info").List<object[]>();

				// The ref parameters are assigned one at a time. If a later cast or index fails,
				// the ones already assigned keep their new values while false is returned.
				mConfId = (int)(decimal)list[0][0];
				minCellId = (int)(decimal)list[0][1];
                maxCellId = (int)(decimal)list[0][2];

                // New lists replace the caller's, so lists passed in are not modified.
                forecasts = new List<int>();
                heights = new List<int>();

                foreach (object[] obj in list)
                {
                    if (obj[3] != null)
                        forecasts.Add(isDevart ? (int)obj[3] : (int)(decimal)obj[3]);

                    if (obj[4] != null)
                        heights.Add(isDevart ? (int)obj[4] : (int)(decimal)obj[4]);
                }

				// As in getGridStep, net_type is returned as stored (the step in degrees).
				gridStep = (double)(decimal)list[0][5];
                dateForecast = (DateTime)list[0][6];
			}
			catch (Exception ex)
			{
				Utils.WriteLineToConsole(ex.StackTrace);
				Utils.WriteLineToConsole(ex.Message);
				return false;
			}

            return true;
		}

        /// <summary>Метод добавления прогноза ветра в зависимости от номера метепрогноза</summary>
        public void InsertMeteoData(Meteo.file UV)
        {
            try
            {
                if (_session == null)
                {
                    open();
                }

                if (ShowProgressHandler.Default != null)
                    ShowProgressHandler.DefaultUpdate(-1, @"Данные добавляются в базу данных из файлов: " + UV.FileUName + " и " + UV.FileVName, 1);

                // Clears the entities the session tracks before the bulk load.
                _session.Clear();
                //замер времени операции для сбора информации о скорости обработки метео-данных
                DateTime start = DateTime.Now;

                // One scratch entity is reused for every record. It is never saved; only its
                // fields feed the request string and the procedure parameters.
                ZENDALOR.NHibernateModel.MeteoData m = new ZENDALOR.NHibernateModel.MeteoData();

                //Принятый формат запроса "ValU1:ValV1:CellId1:ValU2:ValV2:CellId2:...:"

                string query = string.Empty;
                uint recordsInRequest = 0;
                uint requests = 0;

                for (uint i = 0; i < UV.p; i++)
                {
                    m.U = UV.NewGrid[i].U;
                    m.V = UV.NewGrid[i].V;
                    m.CellId = UV.NewGrid[i].CellId;
                    m.Height = UV.Height;
                    m.Forecast = UV.P1;
                    m.MConfId = UV.MeteoConfigId;

                    // Appends one record as U:V:CellId: using Convert.ToString, so the number
                    // format follows the current culture.
                    query += @System.Convert.ToString(m.U) + ':' + System.Convert.ToString(m.V) + ':' + System.Convert.ToString(m.CellId) + ':';
                    recordsInRequest += 1;

                    // Flushes after the record that takes the string past 3950 characters, so one
                    // request can exceed 3950 by up to one record's length. Height, forecast and
                    // configuration are sent once per request and apply to all of its records.
                    if (query.Length > 3950)
                    {
                        //необходимо выполнить запрос, так как при записи более четырёх тысяч символов в СУБД возникают ошибки
                        IQuery q1 = _session.CreateSQLQuery(@"CALL InsertMeteo(:data, :records, :height, :forecast, :mConfId)")
                            .SetParameter("data", query)
                            .SetParameter("records", (int)recordsInRequest)
                            .SetParameter("height", m.Height)
                            .SetParameter("forecast", m.Forecast)
                            .SetParameter("mConfId", m.MConfId);

                        q1.ExecuteUpdate();
                        query = string.Empty;
                        recordsInRequest = 0;

                        requests++;
                    }
                }


                // Sends the remainder. This call also runs when the remainder is empty, with 0
                // records. When UV.p is 0, it passes the never-assigned fields of the fresh
                // entity.
                IQuery q2 = _session.CreateSQLQuery(@"CALL InsertMeteo(:data, :records, :height, :forecast, :mConfId)")
                    .SetParameter("data", query)
                    .SetParameter("records", (int)recordsInRequest)
                    .SetParameter("height", m.Height)
                    .SetParameter("forecast", m.Forecast)
                    .SetParameter("mConfId", m.MConfId);

                q2.ExecuteUpdate();
                

                // The transaction is begun and committed after the procedure calls have run.
                ITransaction trans = _session.BeginTransaction();
                trans.Commit();
                //ИЗМЕРЕНИЯ
                if (ShowProgressHandler.Default != null)
                    ShowProgressHandler.DefaultUpdate(-1, @"Добавленно " + UV.p + " строк", 1);
                // The elapsed time covers building the strings and all procedure calls.
                TimeSpan t = DateTime.Now - start;
                if (ShowProgressHandler.Default != null)
                    ShowProgressHandler.DefaultUpdate(-1, @"Обработка заняла " + t, 1);
            }
            catch (Exception ex)
            {
                // Failures are only logged; the caller gets no return value or exception to signal
                // them.
                printExeption(ex);
            }

        }

        ///<summary>Сохранение ветра в таблице метеоданных, попутно создавать файлы не нужно</summary>
        public void InsertMeteoDataInf(decimal MC_id, MeteoCellData UV)
        {
            if (_session == null)
            {
                open();
            }

            try
            {
                // Inserts a single row with bound parameters; the configuration id comes from
                // MC_id rather than from a field of UV.
                IQuery q1 = _session.CreateSQLQuery(@"INSERT INTO METEO_DATA (U,V,HEIGHT,FORECAST,CELL_ID,MCONF_ID)" + "VALUES(:u,:v,:height,:forecast,:cellId,:mConfId)")
                    .SetParameter("u", UV.U)
                    .SetParameter("v", UV.V)
                    .SetParameter("height", UV.Height)
                    .SetParameter("forecast", UV.Forecast)
                    .SetParameter("cellId", UV.CellId)
                    .SetParameter("mConfId", MC_id);
                q1.ExecuteUpdate();


                ITransaction trans = _session.BeginTransaction();
                trans.Commit();
            }

            catch (Exception ex)
            {
                printExeption(ex);
            }

        }

        /// <summary>Метод добавления климатического прогноза ветра в зависимости от номера метепрогноза</summary>
        public void InsertMeteoClim(Meteo.file UV)
        {
            if (_session == null)
            {
                open();
            }

            try
            {
                if (ShowProgressHandler.Default != null)
                    ShowProgressHandler.DefaultUpdate(-1, @"Данные добавляются в базу данных из файлов: " + UV.FileUName + " и " + UV.FileVName, 1);

                DateTime start = DateTime.Now;
                _session.Clear();
                ZENDALOR.NHibernateModel.MeteoClim m = new ZENDALOR.NHibernateModel.MeteoClim();

                string query = string.Empty;

                // The date is sent as day.month.year without zero padding, so day 5 and month 3
                // become 5.3. followed by the year. Any time part of DateOfCreation is dropped.
                string _date = UV.DateOfCreation.Day + "." + UV.DateOfCreation.Month + "." + UV.DateOfCreation.Year;

                uint records = 0;
                uint requests = 0;
                for (uint i = 0; i < UV.p; i++)
                {
                    m.U = UV.NewGrid[i].U;
                    m.V = UV.NewGrid[i].V;
                    m.CellId = UV.NewGrid[i].CellId;
                    m.Height = UV.Height;
                    m.MConfId = UV.MeteoConfigId;

                    query += @System.Convert.ToString(m.U) + ':' + System.Convert.ToString(m.V) + ':' + System.Convert.ToString(m.CellId) + ':';
                    records += 1;

                    // Same chunking as InsertMeteoData, but with a 3900-character threshold and no
                    // forecast parameter. The date string goes with every request.
                    if (query.Length > 3900)
                    {
                        IQuery q1 = _session.CreateSQLQuery(@"CALL InsertMeteoClim(:data, :records, :height, :mConfId, :date)")
                            .SetParameter("data", query)
                            .SetParameter("records", (int)records)
                            .SetParameter("height", m.Height)
                            .SetParameter("mConfId", m.MConfId)
                            .SetParameter("date", _date);

                        q1.ExecuteUpdate();
                        //При этом количество записей обнуляется
                        records = 0;

                        query = string.Empty;

                        requests++;
                    }
                }

                // Sends the remainder, even when it is empty.
                IQuery q2 = _session.CreateSQLQuery(@"CALL InsertMeteoClim(:data, :records, :height, :mConfId, :date)")
                    .SetParameter("data", query)
                    .SetParameter("records", (int)records)
                    .SetParameter("height", m.Height)
                    .SetParameter("mConfId", m.MConfId)
                    .SetParameter("date", _date);

                q2.ExecuteUpdate();


                ITransaction trans = _session.BeginTransaction();
                trans.Commit();

                if (ShowProgressHandler.Default != null)
                    ShowProgressHandler.DefaultUpdate(-1, @"Добавленно " + UV.p + " строк", 1);
                TimeSpan t = DateTime.Now - start;
                if (ShowProgressHandler.Default != null)
                    ShowProgressHandler.DefaultUpdate(-1, @"Обработка заняла " + t, 1);
            }

            catch (Exception ex)
            {
                printExeption(ex);
            }

        }

        /// <summary>Сохранение ветра в таблице климата, попутно создавать файлы не нужно</summary>
        public void InsertMeteoClimInf(decimal MC_id, MeteoCellClim UV)
        {
            if (_session == null)
            {
                open();
            }

            try
            {
                // The DATA column receives UV.Data.
                IQuery q1 = _session.CreateSQLQuery(@"INSERT INTO METEO_CLIM (U,V,HEIGHT,CELL_ID,MCONF_ID,DATA)" + "VALUES(:u,:v,:height,:cellId,:mConfId,:data)")
                    .SetParameter("u", UV.U)
                    .SetParameter("v", UV.V)
                    .SetParameter("height", UV.Height)
                    .SetParameter("cellId", UV.CellId)
                    .SetParameter("mConfId", MC_id)
                    .SetParameter("data", UV.Data);
                q1.ExecuteUpdate();


                ITransaction trans = _session.BeginTransaction();
                trans.Commit();
            }

            catch (Exception ex)
            {
                printExeption(ex);
            }


        }

        /// <summary>
        /// Creates a METEO_CONFIG row with status LOADING for a file load and returns its new id,
        /// or 0 on any failure. The id is read after Save, where NHibernate assigns the identifier,
        /// and before the commit.
        /// </summary>
        public decimal InsertMeteoConfig(Meteo.file UV)
        {
            if (_session == null)
            {
                open();
            }

            try
            {

                //Запись информации о метеопрогнозе в базу и получение id новой записи

                ITransaction trans = _session.BeginTransaction();
                ZENDALOR.NHibernateModel.MeteoConfig M_CONFIG = new ZENDALOR.NHibernateModel.MeteoConfig();

                //Шаг сетки
                M_CONFIG.NetType = (decimal)UV.GridStep;

                //ОТКУДА 
                M_CONFIG.WhereFrom = UV.City;

                //ВРЕМЯ (МСК) ПОЛУЧЕНИЯ ДАННЫХ 
                M_CONFIG.ReceiptTime = DateTime.Now;

                //ДАТА БАЗОВОГО ЧАСА 
                M_CONFIG.DateForcst = UV.DateOfCreation;

                M_CONFIG.Status = "LOADING";

                _session.Save("METEO_CONFIG", M_CONFIG);

                decimal MC_id = M_CONFIG.MConfId;
                trans.Commit();

                return MC_id;
            }
            catch (Exception ex)
            {
                printExeption(ex);
                return 0;
            }

        }

        /// <summary> Метод добавления информации о прогнозе </summary> 
        public decimal InsertMeteoConfig(double GridStep, DateTime? AnalizDate)
        {
            if (_session == null)
            {
                open();
            }

            try
            {

                //Запись информации о метеопрогнозе в базу и получение id новой записи

                ITransaction trans = _session.BeginTransaction();
                // Same as the file overload, except the source is the fixed text Dictionary and
                // the base date may be null.
                ZENDALOR.NHibernateModel.MeteoConfig M_CONFIG = new ZENDALOR.NHibernateModel.MeteoConfig();

                //Шаг сетки
                M_CONFIG.NetType = (decimal)GridStep;

                //ОТКУДА 
                M_CONFIG.WhereFrom = "Dictionary";

                //ВРЕМЯ (МСК) ПОЛУЧЕНИЯ ДАННЫХ 
                M_CONFIG.ReceiptTime = DateTime.Now;

                //ДАТА БАЗОВОГО ЧАСА 
                M_CONFIG.DateForcst = AnalizDate;

                M_CONFIG.Status = "LOADING";

                _session.Save("METEO_CONFIG", M_CONFIG);

                decimal MC_id = M_CONFIG.MConfId;
                trans.Commit();

                return MC_id;
            }
            catch (Exception ex)
            {
                printExeption(ex);
                return 0;
            }

        }

        /// <summary> Метод обновления информации о прогнозе в связи с выгрузкой из файлов в базу </summary> 
        public void MeteoConfigUpdate(int Error, Meteo.file UV)
        {
            if (_session == null)
            {
                open();
            }

            try
            {

                //Запись информации о метеопрогнозе в базу

                ITransaction trans = _session.BeginTransaction();
                // Builds a new object carrying the existing id instead of loading the stored row.
                // ReceiptTime is reset to the current time.
                ZENDALOR.NHibernateModel.MeteoConfig M_CONFIG = new ZENDALOR.NHibernateModel.MeteoConfig();

                M_CONFIG.MConfId = UV.MeteoConfigId;
                //Шаг сетки
                M_CONFIG.NetType = (decimal)UV.GridStep;

                //ОТКУДА 
                M_CONFIG.WhereFrom = UV.City;

                //ВРЕМЯ (МСК) ПОЛУЧЕНИЯ ДАННЫХ 
                M_CONFIG.ReceiptTime = DateTime.Now;

                //ДАТА БАЗОВОГО ЧАСА 
                M_CONFIG.DateForcst = UV.DateOfCreation;



                //Ставим признак окончательного внесения информации обо всем прогнозе
                if (Error == 0)
                { M_CONFIG.Status = "OK"; }
                else
                { M_CONFIG.Status = "OK with errors"; }
                // Both status texts contain OK, so loadMconf accepts the configuration either way.
                _session.Update(M_CONFIG);

                trans.Commit();
            }
            catch (Exception ex)
            {
                printExeption(ex);
            }

        }


        /// <summary> Метод обновления информации о прогнозе в связи с выгрузкой КЛИМАТОЛОГИИ</summary> 
        public void MeteoConfigUpdate(decimal MC_id)
        {
            if (_session == null)
            {
                open();
            }

            try
            {


                ITransaction trans = _session.BeginTransaction();
                // The climate variant changes only STATUS and leaves the other columns as they
                // were inserted.
                IQuery q = _session.CreateSQLQuery(@"UPDATE METEO_CONFIG SET STATUS = 'OK' WHERE MCONF_ID=:mConfId")
                    .SetParameter("mConfId", MC_id);
                q.ExecuteUpdate();

                trans.Commit();
            }
            catch (Exception ex)
            {
                printExeption(ex);
            }

        }

        /// <summary>
        /// Loads every row of METEO_DATA, across all configurations, into the shared
        /// MeteoDataStorage through SetWind.
        /// </summary>
        public void GetAllMeteo()
        {
            MeteoDataManager met = MeteoStorage.MeteoDataStorage;

            if (_session == null && open() == null)
            {
                return;
            }

            bool isDevart = false;

            int localMconfId=met.MeteoConfigId;
            // getGridStep runs twice, and each call queries the database. The first call may
            // already have replaced a 0 id through the ref argument. A null step becomes 0.
            met.GridStep = getGridStep(false, ref localMconfId).HasValue?getGridStep(false, ref localMconfId).Value:0;
            // Writes the id back only when getGridStep chose a different one.
            if (localMconfId != met.MeteoConfigId)
                met.MeteoConfigId = localMconfId;


            string query = "SELECT U, V, HEIGHT, FORECAST, CELL_ID FROM METEO_DATA";

            // The connection is cast with as, so the command has a connection only when the
            // session's connection is a Devart OracleConnection.
            Devart.Data.Oracle.OracleCommand command = new Devart.Data.Oracle.OracleCommand(query, _session.Connection as Devart.Data.Oracle.OracleConnection);
            Devart.Data.Oracle.OracleDataReader reader = command.ExecuteReader();

            // Type handling follows the reader's ToString text. With Devart, U and V are read as
            // double and the integer columns as int; otherwise all of them are read as decimal.
            if(reader.ToString().Contains("Devart"))
            { 
                isDevart=true;
            }

            // There is no try block, so read or cast errors reach the caller.
            while (reader.Read())
            {
                float u = isDevart ? (float)(double)reader["U"] : (float)(decimal)reader["U"];
                float v = isDevart ? (float)(double)reader["V"] : (float)(decimal)reader["V"];
                int cellId = isDevart ? (int)reader["CELL_ID"] : (int)(decimal)reader["CELL_ID"];
                int height = isDevart ? (int)reader["HEIGHT"] : (int)(decimal)reader["HEIGHT"];
                int forecast = isDevart ? (int)reader["FORECAST"] : (int)(decimal)reader["FORECAST"];
                
                met.SetWind(u, v, cellId, height, forecast);            
            }
        }
    }
}

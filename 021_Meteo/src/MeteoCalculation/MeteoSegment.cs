/*
 * Computes a signed wind correction for one flight leg. The leg's begin, midpoint and end are
 * MeteoCoordinates; their U/V winds at the flight altitude are averaged, interpolated between the
 * two height levels around that altitude when it is not itself a level, and projected onto the leg
 * direction. Winds come through the IMeteoDataConnection when UseDB is set and from MeteoStorage
 * otherwise, and from forecast data when FlyDate lies inside the forecast range, else from climate
 * data. Grid step, configuration id and height list are kept separately for the two kinds and
 * picked by useClim. The constructor loads the configuration; ApplyInputData must then set points,
 * date and altitude in that order before CalcCorrection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BaseCommonLibrary;
using ZENDALOR;

namespace Meteo.MeteoCalculation
{
    public class MeteoSegment
    {
        /// <summary>
        /// Holds the three-point average wind components and the signed projection that
        /// CalcCorrection returns.
        /// </summary>
        public class Correction
        {
            private double _correctionU;
            private double _correctionV;
            public double DirectionCorrection;
            public double CorrectionU
            {
                get { return _correctionU; }
                set { _correctionU = value; }
            }
            public double CorrectionV
            {
                get { return _correctionV; }
                set { _correctionV = value; }
            }
        }
        /// <summary>
        /// One wind query from GetCellsList: a height level, a forecast hour and the cells of all
        /// three points, which can repeat when points share cells.
        /// </summary>
        public class segmentCondition
        {
            public int height;
            public int forecast;
            public List<int> cellsId = new List<int>();
        }

        #region Соединение с БД и получение данных

        private IMeteoDataConnection _meteoConn;
        private MeteoCoordinate _begin;
        /// <summary>
        /// Each setter re-runs calcCellId with the step of the active data kind, so an assigned
        /// point matches the current grid.
        /// </summary>
        public MeteoCoordinate Begin
        {
            get { return _begin; }
            set { _begin = value; value.calcCellId(gridStep); }
        }
        private MeteoCoordinate _middle;
        public MeteoCoordinate Middle
        {
            get { return _middle; }
            set { _middle = value; value.calcCellId(gridStep); }
        }
        private MeteoCoordinate _end;
        public MeteoCoordinate End
        {
            get { return _end; }
            set { _end = value; value.calcCellId(gridStep); }
        }
        private double _gridStepData;
        private double _gridStepClim;

        /// <summary>
        /// Reads or writes the step of whichever kind useClim selects, so useClim has to be set
        /// before a step is stored for that kind.
        /// </summary>
        private double gridStep
        {
            get
            {
                if (useClim)
                    return _gridStepClim;
                else
                    return _gridStepData;
            }
            set
            {
                if (useClim)
                    _gridStepClim = value;
                else
                    _gridStepData = value;
            }
        }
        public Correction Corr;
        private int _actualAltitude;
        /// <summary>
        /// The setter clamps the altitude and sets upperLayerIndex from the active level list, so
        /// that list must be loaded and FlyDate set first.
        /// </summary>
        public int ActualAltitude
        {
            get { return _actualAltitude; }
            set { _actualAltitude = value; determUpperAltitude(); }
        }
        private int _MConfIdData;
        private int _MConfIdClim;
        private int mConfId
        {
            get { return useClim ? _MConfIdClim : _MConfIdData; }
            set { if (useClim) _MConfIdClim = value; else _MConfIdData = value; }
        }
        private DateTime _flyDate;
        /// <summary>
        /// Setting the date chooses forecast or climate data; when climate data is needed but no
        /// climate levels are loaded, the date becomes MinValue, which ApplyInputData reports as
        /// failure.
        /// </summary>
        public DateTime FlyDate
        {
            get { return _flyDate; }
            set
            {
                _flyDate = value;
                if (!determClimOrData())
                    _flyDate = DateTime.MinValue;
            }
        }
        /// <summary>
        /// Start of the forecast, passed to LoadCertainInfo by reference; while it is MinValue,
        /// determClimOrData reloads the time range.
        /// </summary>
        private DateTime _dateForcast = DateTime.MinValue;
        public DateTime DateForcast
        {
            get { return _dateForcast; }
            set { _dateForcast = value; }
        }
        private bool _useDB = true;
        /// <summary>
        /// Changing the source reloads the configuration for the data kind currently selected.
        /// </summary>
        public bool UseDB
        {
            get { return _useDB; }
            set { _useDB = value; RefreshConfiguration(); }
        }
        private bool _useClimate = false;
        /// <summary>
        /// Switching the kind recomputes the cell ids of all three points with that kind's grid
        /// step, so the points must exist before the switch.
        /// </summary>
        private bool useClim
        {
            get { return _useClimate; }
            set
            {
                _useClimate = value;
                _begin.calcCellId(useClim ? _gridStepClim : _gridStepData);
                _middle.calcCellId(useClim ? _gridStepClim : _gridStepData);
                _end.calcCellId(useClim ? _gridStepClim : _gridStepData);
            }
        }
        /// <summary>
        /// Forecast hours counted from the forecast start; analysisPeriodIndex selects the one used
        /// for forecast queries.
        /// </summary>
        public List<int> AnalysisPeriods;
        public int analysisPeriodIndex;
        private DateTime maxTimePeriod;
        private DateTime minTimePeriod;
        private int minCellId;
        private int maxCellId;
        /// <summary>
        /// Height levels for forecast and climate data; determUpperAltitude relies on them being in
        /// ascending order.
        /// </summary>
        public List<int> LevelsData = new List<int>();
        public List<int> LevelsClim = new List<int>();
        public List<int> StandartAltitudes = new List<int>() {0, 1500, 3000, 4500, 5500, 7000,
                                                                  8100, 9000, 10000, 11000, 12000, 13000,
                                                                  14000, 16000};
        public List<int> StandartPressures = new List<int>() {1000, 850, 700, 600, 500, 400,
                                                                  350, 300, 275, 340, 225, 200,
                                                                  150, 100};
        /// <summary>
        /// Основной конструктор
        /// Инициализируются обязательные поля объекта (до вызова create обязательно ввести параметры перелённта!)
        /// </summary>
        /// <param name="connection">
        /// Соединение с источником метеоданных
        /// </param>
        public MeteoSegment(IMeteoDataConnection connection)
        {
            _meteoConn = connection;
            // Without a connection the data come from MeteoStorage.
            _useDB = !ReferenceEquals(null, connection);
            Corr = new Correction();
            // useClim starts false, so this loads the forecast configuration; without it the
            // object is not built.
            if (!RefreshConfiguration())
                throw (new Exception("Невозможно создать экземпляр класса MeteoSegment"));
        }

        /// <summary>
        /// Создание и инициализация обязательных полей :: меньше параметров, но выполняется ApplyInputData
        /// </summary>
        /// <param name="begin"></param>
        /// <param name="end"></param>
        /// <param name="altitude"></param>
        /// <param name="inFlyDate"></param>
        /// <param name="connection"></param>
        public MeteoSegment(Coordinate begin, Coordinate end, int altitude, DateTime inFlyDate, IMeteoDataConnection connection)
            : this(connection)
        {
            ApplyInputData(begin, end, altitude, inFlyDate);
        }
        
        /// <summary>
        /// Определяет какие нужно брать данные (по текущему времени) - прогностические или климатические.
        /// Выставляет значение поля useClim
        /// </summary>
        private bool determClimOrData()
        {
            // The range is reloaded when no forecast start is known or the forecast hours are
            // missing.
            if (DateForcast == DateTime.MinValue || object.ReferenceEquals(null, AnalysisPeriods))
                setMaxMinAnalizPeriodsFromSources();
            // Example: forecast range from 00:00 to 72 hours later; a FlyDate 80 hours after the
            // start falls outside, so climate data are used.
            if (FlyDate <= maxTimePeriod && FlyDate >= minTimePeriod)
            {
                // Moves the period index forward to the last period starting at or before FlyDate.
                // Example: with periods 0,6,12 and FlyDate 8h after the start, the index stops at
                // 6. The index never moves backward, and stops at the last period.
                while (analysisPeriodIndex + 1 < AnalysisPeriods.Count &&
                       FlyDate >= minTimePeriod.AddHours(AnalysisPeriods[analysisPeriodIndex + 1]))
                    analysisPeriodIndex++;
                useClim = false;
            }
            else
            {
                useClim = true;
            }
            // Climate data are refused when no climate levels are loaded; the FlyDate setter then
            // resets the date.
            if (useClim && LevelsClim.Count == 0)
                return false;
            return true;
        }

        /// <summary>
        /// Выставляет переменные maxTimePeriod = (DateForcast + MaxAnalizPeriod) и minTimePeriod = (DateForcast + MinAnalizPeriod)
        /// </summary>
        private void setMaxMinAnalizPeriodsFromSources()
        {
            List<DateTime> list;
            if (UseDB)
            {
                // The connection returns the range start at index 0 and the end at index 1, and
                // may update the forecast configuration id through ref.
                list = _meteoConn.selectAnalizRange(ref _MConfIdData);
                maxTimePeriod = list[1];
                minTimePeriod = list[0];
            }
            else
            {
                DateTime analysisDate = MeteoStorage.MeteoDataStorage.AnalizDate;
                // Example: analysis date 12:00 with stored forecasts of 0 to 48 hours gives a
                // range from 12:00 to 12:00 two days later.
                maxTimePeriod = analysisDate.AddHours(MeteoStorage.MeteoDataStorage.GetForecasts().Max());
                minTimePeriod = analysisDate.AddHours(MeteoStorage.MeteoDataStorage.GetForecasts().Min());
            }
        }

        /// <summary>
        /// Обновляет конфигурации метеослоя (используя GridStep нужного MConfId)
        /// В случае отрицательного ответа - нужно прекратить вычисления - т.к. необходимая информация
        /// не загружена, в этой ситуации бросается исключение.
        /// Загружаются переменные:
        /// clim == false :: mConfid :: minCell :: maxCell   ::::: analizPeriod ::: levels ::: gridStep      ::: dateForecast
        /// clim == true  :: mConfId :: minCell :: maxCell   ::::: analizPeriod ::: levels ::: gridStep
        /// </summary>
        public bool RefreshConfiguration()
        {
            if (UseDB)
            {
                if (useClim)
                {
                    // The climate branch loads the configuration id, cell range, grid step and
                    // heights in turn, returning false at the first missing value.
                    int? tempMConfId = _meteoConn.loadMconf(_useClimate);
                    if (!tempMConfId.HasValue)
                        return false;
                    else
                        mConfId = tempMConfId.Value;
                    if (!_meteoConn.LoadMaxMinCellId(useClim, mConfId, out minCellId, out maxCellId))
                        return false;
                    double? tempGrid = _useClimate ? _meteoConn.getGridStep(useClim, ref _MConfIdClim)
                                                   : _meteoConn.getGridStep(useClim, ref _MConfIdClim);
                    if (!tempGrid.HasValue)
                        return false;
                    // useClim is true here, so this stores the climate step.
                    gridStep = tempGrid.Value;
                    if (!reloadStandartArrays())
                        return false;
                }
                else
                {
                    try
                    {
                        // One call fills the id, cell range, forecast hours, heights, step and
                        // forecast start straight into this object's fields.
                        if (!_meteoConn.LoadCertainInfo(ref _MConfIdData, ref minCellId, ref maxCellId,
                                            ref AnalysisPeriods, ref LevelsData, ref _gridStepData, ref _dateForcast))
                            return false;
                        // Example: forecast start 00:00 and hours 0, 6, ..., 72 give a range from
                        // 00:00 to 72 hours later.
                        maxTimePeriod = DateForcast.AddHours(AnalysisPeriods.Max());
                        minTimePeriod = DateForcast.AddHours(AnalysisPeriods.Min());
                        if (object.ReferenceEquals(null, LevelsData) || object.ReferenceEquals(null, AnalysisPeriods))
                            return false;
                    }
                    catch (Exception ex)
                    {
                        // Any exception while loading is logged and reported as a failed refresh.
                        Utils.Log.Add("Ошибка загрузки необходимой информации о прогнозе из Meteo_Certain_Info", ex);
                        return false;
                    }
                }
            }
            else
            {

                if (useClim)
                {
                    gridStep = MeteoStorage.MeteoClimStorage.GridStep;
                    // The usable cell range runs from the lowest to the highest cell id held in
                    // storage.
                    minCellId = MeteoStorage.MeteoClimStorage.GetCells().Min();
                    maxCellId = MeteoStorage.MeteoClimStorage.GetCells().Max();
                }
                else
                {
                    gridStep = MeteoStorage.MeteoDataStorage.GridStep;
                    minCellId = MeteoStorage.MeteoDataStorage.GetCells().Min();
                    maxCellId = MeteoStorage.MeteoDataStorage.GetCells().Max();
                    // Sorted ascending because determClimOrData moves the period index forward
                    // only.
                    AnalysisPeriods = MeteoStorage.MeteoDataStorage.GetForecasts().OrderBy(f => f).ToList();
                }
                if (!reloadStandartArrays())
                    return false;
            }
            return true;
        }
        /// <summary>
        /// В зависимости от значения флага useClim загружает массив LevelsClim или LevelsData из gm_Meteo_Hights
        /// </summary>
        private bool reloadStandartArrays()
        {
            if (UseDB)
            {
                if (useClim)
                    LevelsClim = _meteoConn.LoadHeights(useClim, mConfId);
                else
                    LevelsData = _meteoConn.LoadHeights(useClim, mConfId);
            }
            else if (useClim)
            {
                // Sorted ascending because determUpperAltitude scans levels upward.
                LevelsClim = MeteoStorage.MeteoClimStorage.GetHights().OrderBy(h => h).ToList();
            }
            else
            {
                LevelsData = MeteoStorage.MeteoDataStorage.GetHights().OrderBy(h => h).ToList();
            }
            // Only a null list counts as failure; an empty list passes.
            return !(object.ReferenceEquals(useClim ? LevelsClim : LevelsData, null));
        }
        public int upperLayerIndex;
        /// <summary>
        /// Finds the first level at or above the altitude; altitudes at or above the top level are
        /// lowered to it. Example: levels 0, 1500, 3000, 4500 and altitude 2000 give index 2
        /// (3000); altitude 5000 becomes 4500 with index 3.
        /// </summary>
        private void determUpperAltitude()
        {
            upperLayerIndex = 0;
            if (_actualAltitude >= (_useClimate ? LevelsClim.Max() : LevelsData.Max()))
            {
                _actualAltitude = _useClimate ? LevelsClim[upperLayerIndex = LevelsClim.Count - 1]
                                            : LevelsData[upperLayerIndex = LevelsData.Count - 1];
                return;
            }
            while (_actualAltitude > (_useClimate ? LevelsClim[upperLayerIndex] : LevelsData[upperLayerIndex]))
            {
                upperLayerIndex++;
            }
        }

        /// <summary>
        /// Lists the wind queries the current state needs, matching calcAvgUVForActualAltitude: one
        /// for an exact level, otherwise the upper level and the one below it, with the same cells
        /// and forecast hour. Example: altitude 2000 over levels 0, 1500, 3000 gives heights 3000
        /// and 1500.
        /// </summary>
        public List<segmentCondition> GetCellsList()
        {
            List<segmentCondition> res = new List<segmentCondition>();

            segmentCondition conditions = new segmentCondition();
            conditions.cellsId.AddRange(Begin.GetCellsId());
            conditions.cellsId.AddRange(Middle.GetCellsId());
            conditions.cellsId.AddRange(End.GetCellsId());
            conditions.forecast = AnalysisPeriods[analysisPeriodIndex];

            // Проверяем высоту, нужны ли нижний слои
            if ((useClim ? LevelsClim[upperLayerIndex] : LevelsData[upperLayerIndex]) == _actualAltitude)
            {
                conditions.height = _actualAltitude;
                res.Add(conditions);
            }
            else
            {
                conditions.height = useClim ? LevelsClim[upperLayerIndex] : LevelsData[upperLayerIndex];
                res.Add(conditions);
                segmentCondition lowerConditions = new segmentCondition();
                lowerConditions.cellsId.AddRange(conditions.cellsId);
                lowerConditions.forecast = conditions.forecast;
                lowerConditions.height = _useClimate ? LevelsClim[upperLayerIndex - 1] : LevelsData[upperLayerIndex - 1];

                res.Add(lowerConditions);
            }
            return res;
        }
        #endregion

        #region Определение метеопараметров и корректирование

        #region Получение u/v для определённого эшелона и высоты (ветра)
        /// <summary>
        /// Загружает U/V для определённого слоя (по высоте и времени)
        /// </summary>
        /// <param name="altitude"> - высота </param>
        /// <returns></returns>
        private bool GetAllWinds(int altitude, bool loadUVFromDB = true)
        {
            // The forecast hour is read even for climate queries, so AnalysisPeriods must be
            // loaded.
            Int32 forecast = AnalysisPeriods[analysisPeriodIndex];

            if (UseDB)
            {
                if (useClim)
                {
                    // The database branch reads winds through _meteoConn, the other one from
                    // MeteoStorage.
                    if (!Begin.GetClimWind(altitude, FlyDate, mConfId, _meteoConn))
                        return false;
                    if (!Middle.GetClimWind(altitude, FlyDate, mConfId, _meteoConn))
                        return false;
                    if (!End.GetClimWind(altitude, FlyDate, mConfId, _meteoConn))
                        return false;
                }
                else
                {
                    if (!Begin.GetDataWind(altitude, forecast, mConfId, _meteoConn))
                        return false;
                    if (!Middle.GetDataWind(altitude, forecast, mConfId, _meteoConn))
                        return false;
                    if (!End.GetDataWind(altitude, forecast, mConfId, _meteoConn))
                        return false;
                }
            }
            else
            {
                if (useClim)
                {
                    if (!Begin.GetClimWind(altitude, FlyDate))
                        return false;
                    if (!Middle.GetClimWind(altitude, FlyDate))
                        return false;
                    if (!End.GetClimWind(altitude, FlyDate))
                        return false;
                }
                else
                {
                    if (!Begin.GetDataWind(altitude, forecast))
                        return false;
                    if (!Middle.GetDataWind(altitude, forecast))
                        return false;
                    if (!End.GetDataWind(altitude, forecast))
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Plain mean of the three points' components, so each point weighs one third.
        /// </summary>
        private double calcAvgU()
        {
            return (Begin.Wind.U + Middle.Wind.U + End.Wind.U) / 3;
        }
        private double calcAvgV()
        {
            return (Begin.Wind.V + Middle.Wind.V + End.Wind.V) / 3;
        }

        /// <summary>
        /// Загружает U/V при помощи GetAllWinds() для определённых видтов, а именно:
        /// - если высота у сегмента совпадает с определённым видом, то берёт U/V напрямую 
        /// - иначе берёт U/V Max и Min высоты и загурлаяет наше значение по формуле (получается неравенство типа
        /// (LevelsData[MaxLayer] < _actualAltitude) && (_actualAltitude < LevelsData[MinLayer])
        /// Далее Присваивает значение Corr.CorrectionU снимаемое с загруженных BaseMeteoCell у Begin/Middle/End
        /// </summary>
        private bool calcAvgUVForActualAltitude(bool loadUVFromDB = true)
        {
            // At an exact level the three-point means are used directly; otherwise both
            // surrounding levels are loaded and combined.
            if ((useClim ? LevelsClim[upperLayerIndex] : LevelsData[upperLayerIndex]) == _actualAltitude)
            {
                if (!GetAllWinds(ActualAltitude, loadUVFromDB))
                    return false;
                Corr.CorrectionU = calcAvgU();
                Corr.CorrectionV = calcAvgV();
            }
            else
            {
                int oldActual = ActualAltitude;
                int newActual = useClim ? LevelsClim[upperLayerIndex] : LevelsData[upperLayerIndex];
                if (!GetAllWinds(newActual, loadUVFromDB))
                    return false;
                double avgu1 = calcAvgU();
                double avgv1 = calcAvgV();
                int newActual2 = _useClimate ? LevelsClim[upperLayerIndex - 1] : LevelsData[upperLayerIndex - 1];
                if (!GetAllWinds(newActual2, loadUVFromDB))
                    return false;
                double avgu2 = calcAvgU();
                double avgv2 = calcAvgV();
                // The two weights always sum to one. Example: altitude 2000 between 3000 and 1500
                // gives weights 5/12 for the upper and 7/12 for the lower mean, so means of 10 and
                // 4 yield 6.5. Each point's Wind is left holding the lower level.
                Corr.CorrectionU = ((avgu1 * (oldActual + newActual) * (newActual2 - oldActual)
                                     + avgu2 * (oldActual + newActual2) * (oldActual - newActual)) /
                                    (2 * oldActual * (newActual2 - newActual)));
                Corr.CorrectionV = ((avgv1 * (oldActual + newActual) * (newActual2 - oldActual)
                                     + avgv2 * (oldActual + newActual2) * (oldActual - newActual)) /
                                    (2 * oldActual * (newActual2 - newActual)));
            }
            return true;
        }
        #endregion
        /// <summary>
        /// Считает метеопоправку на основе имеющихся данных о сегменте (алгоритм [Phl])
        /// </summary>
        /// <param name="loadUVFromDB">Флаг загрузки U/V, передаётся в GetAllWinds</param>
        /// <returns></returns>
        public double CalcCorrection(bool loadUVFromDB = true)
        {
            // A rejected input or missing wind also yields 0, the same value as a zero correction.
            if (!TestInputData())
                return 0;
            if (!calcAvgUVForActualAltitude(loadUVFromDB))
                return 0;
            // Leg direction in degrees, as the longitude and latitude differences from begin to
            // end.
            PointD b = new PointD(End.Longitude - Begin.Longitude, End.Latitude - Begin.Latitude);
            // Projects the averaged wind vector onto the leg line: the foot of the perpendicular
            // from (U, V) to the line. The length of the projection is the size of the correction.
            double t = (Corr.CorrectionU * b.X + Corr.CorrectionV * b.Y) / (b.X * b.X + b.Y * b.Y);
            PointD interPoint = new PointD(t * b.X, t * b.Y);
            // The result is positive when the projection points along the leg and negative
            // otherwise. Example: a leg from longitude 30 to 40 at one latitude gives b = (10, 0);
            // wind (5, 3) gives t = 0.5, projection (5, 0) and a correction of +5.
            if ((b.X > 0.0) && (interPoint.X > 0.0) || ((b.X < 0.0) && (interPoint.X < 0.0)) ||
                ((b.Y > 0.0) && (interPoint.Y > 0.0)) || ((b.Y < 0.0) && (interPoint.Y < 0.0)))
                Corr.DirectionCorrection = Math.Sqrt(Math.Pow(interPoint.X, 2) + Math.Pow(interPoint.Y, 2));
            else
                Corr.DirectionCorrection = -Math.Sqrt(Math.Pow(interPoint.X, 2) + Math.Pow(interPoint.Y, 2));
            return Corr.DirectionCorrection;
        }

        /// <summary>
        /// Rejects a zero-length leg, a begin or end outside latitude 40 to 90 or longitude 15 to
        /// 195, begin or end cells outside the loaded cell range, and a negative altitude; the
        /// midpoint is not checked.
        /// </summary>
        public bool TestInputData()
        {
            if ((Begin.Latitude == End.Latitude) && (Begin.Longitude == End.Longitude))
                return false;
            if ((Begin.Latitude > 90) || (End.Latitude > 90) ||
                (Begin.Longitude > 195) || (End.Longitude > 195) ||
                (Begin.Latitude < 40) || (End.Latitude < 40) ||
                (Begin.Longitude < 15) || (End.Longitude < 15))
                return false;
            if ((Begin.CellId < minCellId) || (Begin.CellId > maxCellId) ||
                (End.CellId < minCellId) || (End.CellId > maxCellId))
                return false;
            if (ActualAltitude < 0)
                return false;
            return true;
        }
        #endregion

        #region Применение входных данных

        /// <summary>
        /// Инициализирует все 3 широты/лонгитюды
        /// </summary>
        /// <param name="begin">Нач. пункт</param>
        /// <param name="end">Кон. пункт</param>
        /// <param name="altitude">Высота</param>
        /// <param name="inFlyDate">Время старта</param>
        public bool ApplyInputData(Coordinate begin, Coordinate end, int altitude, DateTime inFlyDate)
        {
            // The midpoint is the plain average of the two coordinates, e.g. (50, 30) and (52, 40)
            // give (51, 35). Points come first because setting FlyDate may switch the data kind
            // and recompute their cells, and altitude comes last because it needs that kind's
            // level list.
            Middle = new MeteoCoordinate((begin.Latitude + end.Latitude) / 2, (begin.Longitude + end.Longitude) / 2, 
                                         gridStep, _meteoConn);
            Begin = new MeteoCoordinate(begin, gridStep, _meteoConn);
            End = new MeteoCoordinate(end, gridStep, _meteoConn);
            FlyDate = inFlyDate;
            if ( FlyDate == DateTime.MinValue)
                return false;
            ActualAltitude = altitude;
            return true;
        }
        /// <summary>
        /// Применяет входные данные и считает метеопоправку
        /// </summary>
        /// <param name="begin"></param>
        /// <param name="end"></param>
        /// <param name="altitude"></param>
        /// <param name="inFlyDate"></param>
        /// <returns></returns>
        public double CalcCorrection(Coordinate begin, Coordinate end, int altitude, DateTime inFlyDate)
        {
            // Returns 0 when the input cannot be applied.
            if (!ApplyInputData(begin, end, altitude, inFlyDate))
                return 0;
            return CalcCorrection();
        }
        #endregion
    }
}

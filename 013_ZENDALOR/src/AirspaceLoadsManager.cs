using System;
using System.Collections.Generic;
using System.Threading;
using System.ComponentModel;
using BaseCommonLibrary;
using System.Linq;
using Atfcm;

namespace ZENDALOR
{
    /// <summary>
    /// Статический класс для загрузки секторов.
    /// </summary>
    public static class AirspaceLoadsManager
    {
        #region Private fields

        /// <summary>
        /// Загрузки секторов.
        /// </summary>
        private static TwoKeysDictionary<AirspaceVolume, DateTime, List<Flight>> _sectorLoads = new TwoKeysDictionary<AirspaceVolume, DateTime, List<Flight>>();

        /// <summary>
        /// Пиковые значения загрузок в секторах за данный период.
        /// </summary>
        private static SortedList<AirspaceVolume, int> _sectorPeakLoads = new SortedList<AirspaceVolume, int>();

        /// <summary>
        /// Дата для которой собраны загрузки секторов.
        /// </summary>
        private static DateTime _loadsDate;

        /// <summary>
        /// Дата для которой собраны загрузки секторов.
        /// </summary>
        private static DateTime _loadsMaxDate;

        /// <summary>
        /// Временной шаг загрузок.
        /// </summary>
        private static TimeSpan _loadsStep = TimeSpan.FromHours(1);

        /// <summary>
        /// Коэффициент загрузки сектора, относительно нормы.
        /// </summary>
        private static double _normalLoadCoefficient = 0.8;

        #endregion

        #region Events

        /// <summary>
        /// Событие объективирующее обновление загрузки сектора.
        /// </summary>
        public static event EventHandler SectorLoadsUpdated;

        /// <summary>
        /// Вызывает событие, объявляющее обновление загрузки сектора.
        /// </summary>
        /// <param name="sector">Сектор.</param>
        private static void RaiseSectorLoadsUpdatedEvent(AirspaceVolume sector)
        {
            // Copying to a local would guard against a handler being removed between the null
            // check and the call; as written the event is read twice.
            if (SectorLoadsUpdated != null)
            {
                SectorLoadsUpdated(sector, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Событие объявляющее окончание обновления загрузки всех секторов.
        /// </summary>
        public static event EventHandler SectorLoadsUpdateFinished;

        /// <summary>
        /// Вызывает событие, объявляющее окончанием обновления загрузки всех секторов.
        /// </summary>
        private static void RaiseSectorLoadsUpdateFinishedEvent()
        {
            if (SectorLoadsUpdateFinished != null)
            {
                SectorLoadsUpdateFinished(null, EventArgs.Empty);
            }
        }

        #endregion

        #region Public static properties

        /// <summary>
        /// Загрузки секторов.
        /// </summary>
        public static TwoKeysDictionary<AirspaceVolume, DateTime, List<Flight>> SectorLoads
        {
            get { return _sectorLoads; }
        }

        /// <summary>
        /// Пиковые значения загрузок в секторах за данный период.
        /// </summary>
        public static SortedList<AirspaceVolume, int> SectorPeakLoads
        {
            get { return _sectorPeakLoads; }
        }

        /// <summary>
        /// Дата для которой собраны загрузки секторов.
        /// </summary>
        public static DateTime LoadsDate
        {
            get { return _loadsDate; }
            set
            {
                // установка даты загрузок
                if (_loadsDate != value)
                {
                    _loadsDate = value;
                    // The window covers one whole day, ending one second before the next midnight:
                    // a load date of 00:00 gives a last time of 23:59:59. All the time loops below
                    // stop at this bound inclusively.
                    _loadsMaxDate = value + TimeSpan.FromDays(1) - TimeSpan.FromSeconds(1);
                }
            }
        }

        /// <summary>
        /// Конечная дата и время для загрузок секторов.
        /// </summary>
        public static DateTime LoadsMaxDate
        {
            get { return _loadsMaxDate; }
        }

        /// <summary>
        /// Временной шаг загрузок.
        /// </summary>
        public static TimeSpan LoadsStep
        {
            get { return _loadsStep; }
            set
            {
                if (_loadsStep != value)
                {
                    _loadsStep = value;
                }
            }
        }

        /// <summary>
        /// Коэффициент загрузки сектора, относительно нормы.
        /// </summary>
        public static double NormalLoadCoefficient
        {
            get { return _normalLoadCoefficient; }
            set
            {
                if (_normalLoadCoefficient != value)
                {
                    _normalLoadCoefficient = value;
                }
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Вычисляет загрузки секторов для диапазона времени с определенным шагом времени.
        /// </summary>
        public static void CalculateSectorLoads(bool async = true, BackgroundWorker worker = null)
        {
            // Peak loads are cleared here, on the calling thread, before the background pass adds
            // each sector back with zero.
            _sectorPeakLoads.Clear();
            if (!async)
            {
                ExecuteCalculateSectorLoads(worker);
            }
            else
            {
                // In async mode the calculation runs on a background thread and the method returns
                // at once; callers learn it has finished only through SectorLoadsUpdateFinished.
                Thread thread = new Thread(
                    new ParameterizedThreadStart(ExecuteCalculateSectorLoads))
                {
                    IsBackground = true,
                    Name = IdManager.Common.GetId("CalculateSectorLoads")
                };
                thread.Start(worker);
            }
        }

        /// <summary>
        /// Выполняет метод CalculateSectorLoads.
        /// </summary>
        /// <param name="p">Параметр.</param>
        private static void ExecuteCalculateSectorLoads(object p)
        {
            try
            {
                BackgroundWorker worker = p as BackgroundWorker;
                // загрузка секторов
                var sectors = Manager.Map[VolumeType.Sector];
                foreach (AirspaceVolume s in sectors)
                {
                    // добавление в словарь загрузок нового сектора и интервал для него
                    DateTime t = _loadsDate;
                    // With a one hour step this creates 24 slots, 00:00 to 23:00, because 24:00 is
                    // past the 23:59:59 bound.
                    while (t <= _loadsMaxDate)
                    {
                        // Add is used, not the indexer, so this pass expects a fresh dictionary.
                        // Its behaviour on a key that is already present depends on
                        // TwoKeysDictionary.
                        _sectorLoads.Add(s, t, new List<Flight>());
                        t += _loadsStep;
                    }
                    // установка загрузки сектора в ноль
                    _sectorPeakLoads.Add(s, 0);
                }
                // запуск параллельных вычислений загрузки секторов
                ParallelManager.NewFor(1, (s) =>
                {
                    CalculateSectorLoads(s, worker);
                }, sectors, "CalculateSectorLoads");
                // This is raised only after the parallel loop returns. It is never raised if
                // anything above throws, because the catch only logs.
                RaiseSectorLoadsUpdateFinishedEvent();
            }
            catch (Exception e)
            {
                Utils.Log.Add("Ошибка инициализации загрузки секторов", e);
            }
        }

        /// <summary>
        /// Вычисляет загрузки секторов для диапозона времени с определенным шагом времени.
        /// </summary>
        /// <param name="sector">Сектор.</param>
        public static void CalculateSectorLoads(AirspaceVolume sector, BackgroundWorker worker = null )
        {
            // добавление в словарь загрузок нового сектора и интервал для него
            DateTime t = _loadsDate;
            while (t <= _loadsMaxDate)
            {
                // The indexer is used here so that a single sector can be recalculated at any
                // time, replacing its previous slots and peak.
                _sectorLoads[sector, t] = new List<Flight>();
                t += _loadsStep;
            }
            _sectorPeakLoads[sector] = 0;

            try
            {
                // если ведется работа по БД
                if (RunSettings.Settings.DBConnect)
                {
                    // получение соединения из пула,
                    // если пула нет, то создание нового
                    IAtfcmConnection connection = null;
                    // Each database request needs a connection from the shared pool. The loop
                    // polls every 100 ms until one is free, and it has no timeout.
                    while (!Manager.AtfcmConnections.TryTake(out connection))
                    {
                        // задержка выполнения потока на 100 мс
                        Thread.Sleep(100);
                    }
                    // получение загрузок указанного сектора
                    List<int> loads;
                    try
                    {
                        loads = connection.GetSectorLoads(sector.Id, _loadsDate, _loadsStep);
                    }
                    finally
                    {
                        // возвращение соединения в пул
                        Manager.AtfcmConnections.Add(connection);
                    }
                    int indexOfStep = -1;
                    DateTime indexTime = _loadsDate;
                    // обход массива по времени
                    while (indexTime <= _loadsMaxDate)
                    {
                        // The result is read one slot per step, in order from the load date. It
                        // must therefore hold at least as many entries as there are time slots in
                        // the day, or the index goes out of range.
                        List<Flight> flts = new List<Flight>(loads[++indexOfStep]);
                        // обход полученных загрузок на определенное время
                        for (int s = 0; s < flts.Capacity; s++)
                        {
                            // добавление нового полета
                            flts.Add(new Flight());
                        }
                        _sectorLoads[sector, indexTime] = flts;
                        indexTime += _loadsStep;
                    }
                }
                else  // иначе вычисление загрузок локально
                {
                    DistributeFlightsToSector(sector);
                }
            }
            catch (Exception e)
            {
                // добавление в лог ошибки запроса загрузок
                Utils.Log.Add("Ошибка запроса загрузки для сектора:" + sector.Name, e);
            }
            // подсчет макимальной загрузки
            DateTime i = _loadsDate;
            while (i <= _loadsMaxDate)
            {
                _sectorPeakLoads[sector] = Math.Max(_sectorPeakLoads[sector], _sectorLoads[sector, i].Count);
                i += _loadsStep;
            }
            // Handlers receive the sector as the sender. When the work runs in parallel, this
            // fires on a worker thread.
            RaiseSectorLoadsUpdatedEvent(sector);
        }

        /// <summary>
        /// Распределение полетов по секторам.
        /// </summary>
        /// <param name="sector">Сектор.</param>
        private static void DistributeFlightsToSector(AirspaceVolume sector)
        {
            // обход рейсов
            for (int i = 0; i < FlightManager.Flights.Count; i++)
            {
                // Flights in the Invalid state are never counted.
                if (FlightManager.Flights[i].ExecuteState != FlightExecuteState.Invalid)
                {
                    Flight flight = FlightManager.Flights[i];
                    List<ZoneIntersect> intersect = null;
                    intersect = FlightManager.CalcVolumeIntersects(flight, sector);
                    // если есть пересечения рейса с сектором
                    if (!object.ReferenceEquals(null, intersect))
                    {
                        foreach (var f in intersect)
                        {
                            // проверка попадания полета во временной диапазон
                            if (f.Exit.Time >= _loadsDate && f.Entrance.Time <= _loadsMaxDate)
                            {
                                // начальнай временная граница
                                DateTime st = Utils.Max(f.Entrance.Time, _loadsDate);
                                // конечная временная граница
                                DateTime et = Utils.Min(f.Exit.Time, _loadsMaxDate);
                                // округление границ до нижней границы интервала
                                st = new DateTime(st.Year, st.Month, st.Day, st.Hour,
                                    st.Minute - st.Minute % (int)_loadsStep.TotalMinutes, 0);
                                // A flight is added to every slot from its rounded entry up to its
                                // exit. For example, entry 10:37 and exit 12:05 with a one hour
                                // step fill the 10:00, 11:00 and 12:00 slots.
                                for (DateTime t = st; t <= et; t += _loadsStep)
                                {
                                    // добавление полета
                                    _sectorLoads[sector, t].Add(flight);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Возвращает состояние сектора относительно указанной загрузки.
        /// </summary>
        /// <param name="s">Сектор</param>
        /// <param name="load">Загруженность сектора</param>
        /// <returns>Состояние сектора.</returns>
        public static SectorLoadState GetSectorLoadState(Sector s, int load)
        {
            // The thresholds are checked in ascending order, so each band is bounded by the one
            // before it. For example, with Norm 10, a coefficient of 0.8 and MaxNorm 12: 8 is
            // normal, 9 to 10 is higher, 11 to 12 is over the norm, and 13 or more is over the
            // maximum.
            if (load == 0)
            {
                return SectorLoadState.NoLoad;
            }
            else if (load <= s.Norm * _normalLoadCoefficient)
            {
                return SectorLoadState.NormalLoad;
            }
            else if (load <= s.Norm)
            {
                return SectorLoadState.HigherLoad;
            }
            else if (load <= s.MaxNorm)
            {
                return SectorLoadState.LoadOverNorm;
            }
            else
            {
                return SectorLoadState.LoadOverMaxNorm;
            }
        }

        /// <summary>
        /// Получение полного имени сектора в формате Район / Сектор.
        /// </summary>
        /// <param name="sector">полное имя которого необходимо получить.</param>
        /// <returns></returns>
        public static string GetFullSectorName(Sector sector)
        {
            var region = Manager.Map.GetParentVolume(sector);
            // A sector without a parent volume returns only its own name, with no "/" prefix.
            return (object.ReferenceEquals(null, region) ? ("") : (region.Code + " / ")) + sector.Name;
        }

        /// <summary>
        /// Получение абсолютного значения загрузки сектора для указанного времени.
        /// </summary>
        /// <param name="sector">Сектор.</param>
        /// <param name="time">Время.</param>
        /// <returns>Абсолютное значение загрузки сектора для указанного времени.</returns>
        public static int GetSectorLoadValue(Sector sector, DateTime time)
        {
            // The time is rounded the same way as the slot keys, so any moment inside a step finds
            // its slot. A slot that does not exist, such as a time outside the loaded day, gives
            // 0.
            var timeRounded = new DateTime(time.Year, time.Month, time.Day, time.Hour, 
                time.Minute - time.Minute % (int)LoadsStep.TotalMinutes, 0);
            if (_sectorLoads.HasValue(sector, timeRounded))
            {
                return _sectorLoads[sector, timeRounded].Count;
            }
            return 0;
        }

        /// <summary>
        /// Получение относительного значения загрузки сектора для указанного времени.
        /// </summary>
        /// <param name="sector">Сектор.</param>
        /// <param name="time">Время.</param>
        /// <returns>Относительное значение загрузки сектора для указанного времени.</returns>
        public static double GetSectorLoadPercent(Sector sector, DateTime time)
        {
            var val = GetSectorLoadValue(sector, time);
            // The result is a fraction, not a percent: 12 flights with a norm of 10 give 1.2.
            return (double)val / (double)sector.Norm;
        }

        /// <summary>
        /// Получение значения загрузки и её состояния относительно нормы для сектора в указанное время.
        /// </summary>
        /// <param name="sector">Сектор, состояние которого необходимо получить.</param>
        /// <param name="time">Время, для которого необходимо получить состояние нагрузки сектора.</param>
        /// <returns>Значение загрузки и её состояния относительно нормы.</returns>
        public static Tuple<double, SectorLoadState> GetSectorLoadPercentAndState(Sector sector, DateTime time)
        {
            var val = GetSectorLoadValue(sector, time);
            return new Tuple<double, SectorLoadState>((double)val / (double)sector.Norm, GetSectorLoadState(sector, val));
        }

        #endregion
    }
}

/*
 * Keeps the program's clock, its incoming data gates, the map, sound alerts and the saving and
 * loading of session archives in one static class. Outside play mode the current time is the
 * configured start time plus real elapsed time. In play mode it is the ScalableTimer's own scaled
 * time, and PlayModeStart and PlayModeStop switch between the two. Gates feed OnTextRecieved,
 * which parses telegrams and hands them to TelegramManager, while each timer tick moves flights,
 * updates report states and conflicts, and may sound an alarm. The map runs LoadMap, SetMapCenter,
 * LoadMap(string) and SetMap, ending in MapLoaded; sessions leave through StoreSessionLogData and
 * return through LoadSessions, which can merge several archives.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Media;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using BaseCommonLibrary;
using ICSharpCode.SharpZipLib.Zip;
using Atfcm;
using Coordinates;
using PCoordinate = System.Drawing.PointF;

namespace ZENDALOR
{
    /// <summary>
    /// All state is static and is set up by the static constructor on first use of any member. The
    /// first touch of Manager therefore also starts the timer, loads the sounds and creates the
    /// empty gate and notam lists.
    /// </summary>
    public static class Manager
    {
        private static GisMap _gisMap;
        /// <summary>
        /// _startTime is the program time at start-up and _absoluteStartTime is the real UTC
        /// instant it belongs to; GetArmTime adds the real time elapsed since that instant to
        /// _startTime.
        /// </summary>
        private static System.DateTime _startTime;
        private static System.DateTime _absoluteStartTime;
        private static ScalableTimer _timer;
        private static ScheduleHandler _scheduleHandler;
        /// <summary>
        /// Set only by RaiseManagerStartWorking and read through WorkStarted.
        /// </summary>
        private static bool _workStarted = false;

        private static bool _reloadWithBackupMap;

        public static IDataConnection DataConnection;
        public static ConcurrentBag<IAtfcmConnection> AtfcmConnections;
        public static IDataAccessLayer_RPL DAL_RPL;

        static Manager()
        {
            // Static field initializers such as _gates, _soundPlayers and _defaultPlaySpeed run
            // before this body, so they already exist when it uses them.
            _absoluteStartTime = System.DateTime.UtcNow;
            _timer = new ScalableTimer(1000);
            _scheduleHandler = new ScheduleHandler();

            GisMap = new GisMap();

            System.DateTime tempDT = System.DateTime.MinValue;

            // Start time comes from settings when one is set; otherwise, or when there are no
            // settings, the actual UTC time at start-up is used.
            if (!ReferenceEquals(null, Utils.Settings))
                tempDT = Utils.Settings.GetStartTime();

            // Taken again after the settings read so that this instant and _startTime describe the
            // same moment. Example: a configured start of 10:00 with start-up at 12:00 real time
            // makes the clock read 10:30 half an hour later.
            _absoluteStartTime = System.DateTime.UtcNow;
            _startTime = ((tempDT == System.DateTime.MinValue) ? _absoluteStartTime : tempDT);

            string soundsDirectory = System.IO.Path.Combine(Utils.GetStartupPath(), "Sounds");
            // Each event's attachment names a file in the Sounds folder beside the program. Events
            // without a file are skipped and load errors are logged, so _soundPlayers may hold
            // only some of the event types.
            List<SoundNotificationEventType> events = EnumHandler.GetEnumValues<SoundNotificationEventType>();
            foreach (SoundNotificationEventType evt in events)
            {
                try
                {
                    string fileName = System.IO.Path.Combine(soundsDirectory, (string)EnumHandler.GetEnumAttachment(evt));
                    if (!System.IO.File.Exists(fileName))
                        continue;

                    SoundPlayer player = new SoundPlayer {SoundLocation=fileName};
                    player.Load();

                    _soundPlayers.Add(evt, player);
                }
                catch (Exception ex)
                {
                    Utils.Log.Add(ex);
                }
            }

            // The timer starts at program time and at the default scale of 10; CurrentUTCTime
            // reads the timer only in play mode, so outside it the scale has no effect on the
            // clock.
            _timer.Time = _startTime;
            _timer.Scale = _defaultPlaySpeed;

            try
            {
                Telegram.Timer = _timer;
            }
            catch (Exception ex)
            {
                Utils.Log.Add(ex);
            }
            _timer.Timer.Start();

            // Timer-driven flight updates are hooked only when settings exist and IsGC is off, and
            // only once StartWorking is raised; otherwise OnTimerTick never runs from the timer.
            if (!ReferenceEquals(null, Utils.Settings))
                if (!RunSettings.Settings.IsGC)
                    StartWorking += (s, e) =>
                    {
                        _timer.TimerTick += OnTimerTick;
                    };

            // Records start time and user on the current SessionLogData; LoadSessionsFromLastWeek
            // later assigns a new object to LogData.
            SessionLogData.LogData.Session.Start = CurrentUTCTime;
            SessionLogData.LogData.Session.UserName = BaseCommonLibrary.Session.CurrentSession.UserName;

            Notams = new EventedList<Notam>();

            // From here on every change to the gate list goes through OnDataGatesChanged, which
            // attaches and detaches OnTextRecieved.
            _gates.Changed += OnDataGatesChanged;

            Adexp.AdexpConverter.Init();
        }

        #region Events wrappers

        [field: NonSerialized]
        public static event EventHandler MainFormShown;
        /// <summary>
        /// Each Raise method passes a null sender and empty arguments because the events are
        /// static; with no subscribers the call does nothing.
        /// </summary>
        public static void RaiseMainFormShownEvent()
        {
            if (!ReferenceEquals(null, MainFormShown))
                MainFormShown(null, EventArgs.Empty);
        }

        [field: NonSerialized]
        public static event EventHandler GuiShown;
        public static void RaiseGuiShownEvent()
        {
            if (!ReferenceEquals(null, GuiShown))
                GuiShown(null, EventArgs.Empty);
        }

        [field: NonSerialized]
        public static event EventHandler MapWindowInitialized;
        public static void RaiseMapWindowInitializedEvent()
        {
            if (!ReferenceEquals(null, MapWindowInitialized))
                MapWindowInitialized(null, EventArgs.Empty);
        }

        [field: NonSerialized]
        public static event EventHandler MapLoaded;
        public static void RaiseMapLoadedEvent()
        {
            if (!ReferenceEquals(null, MapLoaded))
                MapLoaded(null, EventArgs.Empty);
        }

        [field: NonSerialized]
        public static event EventHandler PlayModeChanged;
        private static void RaisePlayModeChangedEvent()
        {
            if (!ReferenceEquals(null, PlayModeChanged))
                PlayModeChanged(null, EventArgs.Empty);
        }

        [field: NonSerialized]
        public static event EventHandler StartWorking;
        /// <summary>
        /// The flag is set before handlers run, so a handler reading WorkStarted already sees true;
        /// the static constructor's handler hooks OnTimerTick through this event.
        /// </summary>
        public static void RaiseManagerStartWorking()
        {
            _workStarted = true;
            if (!ReferenceEquals(null, StartWorking))
                StartWorking(null, EventArgs.Empty);
        }

        [field: NonSerialized]
        public static event EventHandler StartProcessingLargeAmountsOfData;
        public static void RaiseStartProcessingLargeAmountsOfDataEvent()
        {
            if (!ReferenceEquals(null, StartProcessingLargeAmountsOfData))
                StartProcessingLargeAmountsOfData(null, EventArgs.Empty);
        }

        [field: NonSerialized]
        public static event EventHandler EndOfProcessingLargeAmountsOfData;
        public static void RaiseEndOfProcessingLargeAmountsOfDataEvent()
        {
            if (!ReferenceEquals(null, EndOfProcessingLargeAmountsOfData))
                EndOfProcessingLargeAmountsOfData(null, EventArgs.Empty);
        }

        #endregion


        #region Time
        /// <summary>
        /// True while at least one Begin/End pair is still open.
        /// </summary>
        public static bool ProcessingLargeAmountsOfData
        {
            get { return _processingLargeAmountsOfDataCount > 0; }
        }

        private static int _processingLargeAmountsOfDataCount = 0;

        private static DataGate _defaultGate;
        /// <summary>
        /// The getter falls back to the first gate in DataGates when no default was set, and gives
        /// null when both are empty. The setter ignores the same gate again, and stops and unhooks
        /// the old default only when it is not in the list. It then inserts the new one at the
        /// front when absent, leaving its hookup to OnDataGatesChanged; the last hook applies only
        /// to a gate still outside the list.
        /// </summary>
        public static DataGate DefaultGate
        {
            get
            {
                if (ReferenceEquals(null, _defaultGate))
                    if (_gates.Count > 0)
                        return _gates[0];
                return _defaultGate;
            }
            set
            {
                if (ReferenceEquals(_defaultGate, value)) return;
                
                if (!ReferenceEquals(_defaultGate, null))
                    if (!_gates.ContainsByRE(_defaultGate))
                    {
                        _defaultGate.Stop();
                        _defaultGate.DataReceived -= OnTextRecieved;
                    }

                _defaultGate = value;

                if (!_gates.ContainsByRE(_defaultGate))
                    _gates.Insert(0, _defaultGate);

                if (!ReferenceEquals(_defaultGate, null))
                    if (!_gates.ContainsByRE(_defaultGate))
                        _defaultGate.DataReceived += OnTextRecieved;
            }
        }

        private static EventedList<DataGate> _gates = new EventedList<DataGate>();
        public static EventedList<DataGate> DataGates
        {
            get { return _gates; }
        }

        public static ScalableTimer Timer { get { return _timer; } }
        /// <summary>
        /// In play mode this is the scaled timer time, otherwise the real-time program clock from
        /// GetArmTime; the two sources are never mixed.
        /// </summary>
        public static System.DateTime CurrentUTCTime
        {
            get
            {
                if (_playingMode)
                    return _timer.Time;
                else
                    return GetArmTime();
            }
        }

        /// <summary>
        /// Same source as CurrentUTCTime, shifted by the settings' TimeZone in hours: a TimeZone of
        /// 3 turns 09:00 UTC into 12:00.
        /// </summary>
        public static System.DateTime CurrentLocalTime
        {
            get { 
                return (_playingMode ? _timer.Time : GetArmTime()).AddHours((double) BaseCommonLibrary.Utils.Settings.TimeZone); 
            }
        }
        #endregion
        public static Map Map
        {
            get { return Map.Current; }
            set { Map.Current = value; }
        }

        public static GisMap GisMap
        {
            get { return _gisMap; }
            set { _gisMap = value; }
        }
        public static ScheduleHandler ScheduleHandler
        {
            get { return _scheduleHandler; }
        }
        private static bool _playingMode = false;
        public static bool PlayingMode { get { return _playingMode; } }
        /// <summary>
        /// Scale given to the timer at start-up and on every PlayModeStart; SetPlaySpeed changes it
        /// only during play.
        /// </summary>
        private static int _defaultPlaySpeed = 10;
        /// <summary>
        /// Bounds of the current replay; OnTimerTick ends play once the timer passes
        /// _maxPlayingTime.
        /// </summary>
        private static System.DateTime _minPlayingTime;
        private static System.DateTime _maxPlayingTime;

        /// <summary>
        /// Filled once by the static constructor; PlaySound looks events up here.
        /// </summary>
        private static Dictionary<SoundNotificationEventType, SoundPlayer> _soundPlayers = new Dictionary<SoundNotificationEventType, SoundPlayer>();

        public static bool ReloadWithBackupMap
        {
            get { return _reloadWithBackupMap; }
            set { _reloadWithBackupMap = value; }
        }

        public static bool WorkStarted { get { return _workStarted; } }

        public static EventedList<Notam> Notams { get; set; }

        /// <summary>
        /// When true, OnTimerTick returns at once, so neither positions, conflicts nor report
        /// alarms are updated.
        /// </summary>
        private static bool _disableFlightUpdatesByTimer;
        public static bool DisableFlightUpdatesByTimer
        {
            get { return _disableFlightUpdatesByTimer; }
            set { _disableFlightUpdatesByTimer = value; }
        }

        public static System.DateTime AbsoluteStartTime { get { return _absoluteStartTime; } }

        public static System.DateTime StartTime
        {
            get { return _startTime; }
        }

        /// <summary>
        /// Program clock: start time plus the real UTC time elapsed since start-up, independent of
        /// the timer's scale and of play mode.
        /// </summary>
        private static System.DateTime GetArmTime()
        {
            return _startTime + (System.DateTime.UtcNow - _absoluteStartTime);
        }

        #region Sound notifications
        /// <summary>
        /// Events without a loaded player are ignored. The file is checked again at play time and
        /// any playback error is swallowed, so a missing or broken sound never reaches the caller.
        /// </summary>
        public static void PlaySound(SoundNotificationEventType eventType)
        {
            if (!_soundPlayers.ContainsKey(eventType)) return;

            SoundPlayer player = _soundPlayers[eventType];
            try
            {
                if (System.IO.File.Exists(player.SoundLocation))
                    player.Play();
            }
            catch { }
        }
        #endregion Sound notifications

        private static void OnTimerTick(object sender, TimerEventArgs e)
        {
            OnTimerTick(e);
        }

        /// <summary>
        /// Runs on each tick once StartWorking has hooked it. It detaches itself for the whole pass
        /// and reattaches after the outer catch, so a tick that fires while flights are still being
        /// processed does not start a second pass, and an exception does not leave it detached.
        /// </summary>
        private static void OnTimerTick(TimerEventArgs e)
        {
            if (_disableFlightUpdatesByTimer) return;

            _timer.TimerTick -= OnTimerTick;
            e.Time = CurrentUTCTime;
            bool anyChanges;

            try
            {
                // Flight work runs once per 1000 ms worth of ticks: with a 1000 ms interval every
                // tick qualifies, and with a 250 ms interval every fourth tick.
                if (e.Counter % (1000d / _timer.Timer.Interval) == 0)
                {
                    for (int i = 0; i < FlightManager.Flights.Count; i++)
                    {
                        Flight f = FlightManager.Flights[i];

                        bool lockTaken = false;
                        Flight lockedFlight = default(Flight);

                        try
                        {
                            // Each flight is locked for its whole update, so other code locking
                            // the same flight waits; lockTaken makes the finally block release
                            // only a lock that was actually taken.
                            System.Threading.Monitor.Enter(lockedFlight = f, ref lockTaken);

                            // BeginUpdate and EndUpdate bracket the changes. EndUpdate receives
                            // whether the report states or the state logic changed the flight, and
                            // it still runs after a failed step because that exception is caught
                            // and logged below.
                            f.BeginUpdate();
                            anyChanges = false;
                            try
                            {
                                FlightManager.UpdateReportStates(e.Time, f);

                                anyChanges = f.IsChanged;

                                // Positions move only for a flight active at the tick time; other
                                // flights keep their last position.
                                if (f.ActiveSpotNow(e.Time))
                                {
                                    #region Guild changes state logic [Temp solution]
                                    // In IsGC mode the state follows the plan alone. Strictly
                                    // between the first and last plan points the flight becomes
                                    // Departured, after the last point it becomes Executed, and
                                    // before the first point it is left unchanged.
                                    if (RunSettings.Settings.IsGC)
                                    {
                                        if (f.FlightPlan.First.Time < e.Time && e.Time < f.FlightPlan.Last.Time )
                                        {
                                            if (f.ExecuteState != FlightExecuteState.Departured)
                                            {
                                                f.ExecuteState = FlightExecuteState.Departured;
                                            }
                                        }
                                        else
                                        {
                                            if ( f.FlightPlan.Last.Time < e.Time)
                                            {
                                                if (f.ExecuteState != FlightExecuteState.Executed)
                                                {
                                                    f.ExecuteState = FlightExecuteState.Executed;
                                                }
                                            }
                                        }
                                       
                                        anyChanges = f.IsChanged;
                                    }
                                    #endregion
                                    f.CurrentPosition.Point.BeginUpdate();
                                    f.CurrentPosition.BeginUpdate();

                                    f.CurrentPosition.Move(e.Time);

                                    // Only departed flights get an extrapolated position, placed
                                    // VectorLength ahead of the tick time on the part the current
                                    // position is on; a zero vector length turns this off.
                                    if (f.ExecuteState == FlightExecuteState.Departured)
                                        if (FlightManager.VectorLength.TotalMinutes > 0)
                                        {
                                            f.ExtrapolatedPosition.BeginUpdate();
                                            f.ExtrapolatedPosition.Point.BeginUpdate();
                                            f.ExtrapolatedPosition.Move(e.Time + FlightManager.VectorLength, f.CurrentPosition.PartNo);
                                            f.ExtrapolatedPosition.Point.EndUpdate(false);
                                            f.ExtrapolatedPosition.EndUpdate(false);
                                        }
                                    f.CurrentPosition.EndUpdate(false);
                                    f.CurrentPosition.Point.EndUpdate(!anyChanges);
                                }
                            }
                            catch (Exception exception)
                            {
                                Utils.Log.Add(exception);
                            }

                            f.EndUpdate(anyChanges);
                        }
                        finally
                        {
                            if (lockTaken) System.Threading.Monitor.Exit(lockedFlight);
                        }
                    }
                    // Conflicts are recomputed once after all flights have moved. The alarm check
                    // below then fires every ReportAlarmSoundPeriod seconds worth of ticks while
                    // any flight's report state is not Ok: with a period of 30 and a 1000 ms
                    // interval, every 30th tick. A period of 0 turns the alarm off.
                    FlightManager.UpdateConflicts();
                }

                //Проигрывание звука
                if (Utils.Settings.UserSettings.ReportAlarmSoundPeriod != 0)
                    if (e.Counter % (Utils.Settings.UserSettings.ReportAlarmSoundPeriod * 1000 / _timer.Timer.Interval) == 0)
                        if (!ReferenceEquals(null, FlightManager.Flights.Find(f => f.ReportState != FlightReportingState.Ok)))
                            PlaySound(SoundNotificationEventType.MissingReport);
            }
            catch (Exception e1)
            {
                Utils.Log.Add(e1);
            }
            // Once the scaled time passes _maxPlayingTime, play ends and the clock goes back to
            // real program time.
            _timer.TimerTick += OnTimerTick;
            if (_playingMode)
                if (_timer.Time > _maxPlayingTime)
                    PlayModeStop();
        }

        /// <summary>
        /// Handler hooked to every gate's DataReceived; gate data is never treated as a large
        /// batch.
        /// </summary>
        public static void OnTextRecieved(object sender, TextRecievedArgs e)
        {
            OnTextRecieved(false, sender, e);
        }

        /// <summary>
        /// Takes either ready Telegram objects or raw text. Unparsed telegrams are parsed in
        /// parallel before going to TelegramManager, and temporary map points are moved into the
        /// map when AutoAddNewPoints is on. Raw text is cut into single telegrams, duplicates are
        /// dropped, and each text becomes a Telegram in parallel. With processingLargeAmountsOfData
        /// the adding is wrapped in Begin/End, so listeners see one start and one end.
        /// </summary>
        public static void OnTextRecieved(bool processingLargeAmountsOfData, object sender, TextRecievedArgs e)
        {
            if (e.Telegrams != null)
            {
                if (processingLargeAmountsOfData)
                    BeginProcessingLargeAmountsOfData();

                if (!e.Parsed)
                {
                    List<Telegram> tempTelegrams = new List<Telegram>(e.Telegrams);
                    // The progress note appears only for more than 10 telegrams.
                    if (tempTelegrams.Count > 10)
                        ShowProgressHandler.DefaultUpdate(-1, "Разбор телеграмм... " + tempTelegrams.Count, 1);

                    Parallel.ForEach(tempTelegrams, new ParallelOptions { MaxDegreeOfParallelism = Environment.ProcessorCount }, (Telegram t) =>
                    {
                        t.Parse(true, true);
                    });
                }

                TelegramManager.Current.AddTelegrams(e.Telegrams);
                if (RunSettings.Settings.AutoAddNewPoints)
                {
                    // Temporary points are filtered by code against each other and against
                    // Map.FindPoint, then moved into Map.Points under its lock; the temp list is
                    // then emptied, so a later call does not add them again.
                    Map.TempPoints.RemoveAll(p => Map.TempPoints.FindAll(pt => p.Code == pt.Code).Count > 1);
                    Map.TempPoints.RemoveAll(p => Map.FindPoint(p.Code) == null);

                    lock (Map.Points)
                        Map.Points.AddRange(Map.TempPoints);
                    
                    Map.TempPoints.Clear();
                }

                if (processingLargeAmountsOfData)
                    EndProcessingLargeAmountsOfData();
            }
            else if (e.Text != null)
            {
                string text = e.Text;
                List<string> telegramTexts = TelegramCutter.Cut(text);
                // The comparison ignores case, so two texts differing only in letter case count as
                // one.
                ListHandler.RemoveEquals(telegramTexts, (string s1, string s2) => string.Equals(s1, s2, StringComparison.OrdinalIgnoreCase));

                int counter = 0;
                int maxCount = telegramTexts.Count;
                // Progress is reported every maxCount/5 parsed texts, but at least every one. With
                // 23 texts the step is 4, so updates come at 4, 8, 12, 16 and 20.
                int percent = Math.Max(1, maxCount / 5);

                //список для хранения телеграмм разобранных в многопоточном режиме.
                BlockingCollection<Telegram> PForParseTelegram = new BlockingCollection<Telegram>();

                var startTime = System.DateTime.UtcNow;
                Parallel.ForEach(telegramTexts, new ParallelOptions { MaxDegreeOfParallelism = Environment.ProcessorCount }, subText =>
                    {
                        try
                        {
                            // BlockingCollection accepts adds from many threads at once; a text
                            // that throws is logged and skipped, so one bad telegram does not stop
                            // the others.
                            PForParseTelegram.Add(Telegram.CreateTelegram(subText, true, e.Source));
                            Interlocked.Increment(ref counter);
                            if (RunSettings.Settings.ShowTelegramParseProgress)
                                if (counter % percent == 0)
                                {
                                    string txt = string.Format("{0} ({1}/{2}); ", "Разбор телеграмм", counter, maxCount);
                                    ShowProgressHandler.DefaultUpdate(counter * 100 / maxCount, txt, 1);
                                }
                        }
                        catch (Exception ex)
                        {
                            Utils.Log.Add(ex);
                        }
                    });

                //находим время, потраченное на разбор телеграмм.
                System.DateTime endTime = System.DateTime.UtcNow;
                TimeSpan timeSpan = endTime - startTime;
                ShowProgressHandler.DefaultUpdate(-1, "Разбор телеграмм завершен за " + timeSpan.TotalSeconds.ToString("00.0"), 1);

                // The list follows the order in which parsing finished, not the order of the
                // texts; null results are removed before anything is added.
                var telegrams = new List<Telegram>(PForParseTelegram);
                telegrams.RemoveAll(t => ReferenceEquals(null, t));

                if (telegrams.Count > 0)
                {
                    // Each telegram records the file it came from, and telegrams from a source not
                    // marked incoming are set to Incoming false.
                    if (!string.IsNullOrEmpty(e.FileName))
                        telegrams.ForEach(t => t.SourceFiles.Add(e.FileName));
                    
                    if (!e.Incoming)
                        telegrams.ForEach(t => t.Incoming = false);
                    
                    if (processingLargeAmountsOfData)
                        BeginProcessingLargeAmountsOfData();

                    TelegramManager.Current.AddTelegrams(telegrams);

                    if (processingLargeAmountsOfData)
                        EndProcessingLargeAmountsOfData();
                }
            }
        }

        /// <summary>
        /// True only when the text is well-formed XML whose root element is named ADEXP_XML; null,
        /// empty or unparsable text gives false. With XmlResolver set to null, no external
        /// resources named in the document are fetched while loading.
        /// </summary>
        public static bool IsAdexpXml(string text)
        {
            if (string.IsNullOrEmpty(text))
                return false;

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            try
            {
                doc.LoadXml(text);
                if (!ReferenceEquals(null, doc.DocumentElement))
                    if (doc.DocumentElement.Name == "ADEXP_XML")
                        return true;
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Nested calls share one counter. Only the step from 0 to 1 raises the start event, and
        /// only the return to 0 raises the end event. Example: Begin, Begin, End, End raises start
        /// on the first call and end on the last. Every Begin needs a matching End, or
        /// ProcessingLargeAmountsOfData stays true.
        /// </summary>
        public static void BeginProcessingLargeAmountsOfData()
        {
            Interlocked.Increment(ref _processingLargeAmountsOfDataCount);
            if (_processingLargeAmountsOfDataCount == 1)
                RaiseStartProcessingLargeAmountsOfDataEvent();
        }

        public static void EndProcessingLargeAmountsOfData()
        {
            Interlocked.Decrement(ref _processingLargeAmountsOfDataCount);
            if (_processingLargeAmountsOfDataCount == 0)
                RaiseEndOfProcessingLargeAmountsOfDataEvent();
        }

        /// <summary>
        /// Starts the default gate with its DataReceived event held back; StartDataGatesWorking or
        /// LoadSessionsFromLastWeek switches the event on later.
        /// </summary>
        public static void StartDefaultDataGateInSilentMode()
        {
            if (!ReferenceEquals(null, _defaultGate))
                if (!_defaultGate.IsWorking)
                {
                    _defaultGate.AllowRaiseDataReceivedEvent = false;
                    _defaultGate.Start();
                }
        }

        /// <summary>
        /// Starts every listed gate that is not yet running, then lets the default gate raise data
        /// again and starts it as well when it is outside the list.
        /// </summary>
        public static void StartDataGatesWorking()
        {
            _gates.ForEach(g =>
                               {
                                   if (!g.IsWorking) g.Start();
                               });

            if (!ReferenceEquals(null, _defaultGate))
            {
                _defaultGate.AllowRaiseDataReceivedEvent = true;
                if (!_gates.ContainsByRE(_defaultGate))
                    if (!_defaultGate.IsWorking)
                        _defaultGate.Start();
            }
        }

        /// <summary>
        /// Stops every listed gate, and also the default gate when it is not in the list.
        /// </summary>
        public static void StopDataGatesWorking()
        {
            _gates.ForEach(g => g.Stop());

            if (!ReferenceEquals(null, _defaultGate))
                if (!_gates.ContainsByRE(_defaultGate))
                    _defaultGate.Stop();
        }

        /// <summary>
        /// For single-item operations the target is one gate; for AddRange and RemoveRange it is a
        /// list of gates. SyncRequired detaches the handler before attaching it again, so no gate ends up
        /// subscribed twice.
        /// </summary>
        private static void OnDataGatesChanged(object sender, ListEventArgs e)
        {
            // Both casts use as; each case reads only the variable matching its operation, while
            // Clearance and SyncRequired work on _gates itself.
            DataGate gate = e.Target as DataGate;
            List<DataGate> gates = e.Target as List<DataGate>;
            switch (e.Operation)
            {
                case ListOperation.Add:
                    gate.DataReceived += OnTextRecieved;
                    break;
                case ListOperation.AddRange:
                    for (int i = 0; i < gates.Count; i++)
                        gates[i].DataReceived += OnTextRecieved;
                    break;
                // A removed gate is stopped before it is detached, so it no longer receives data
                // at all.
                case ListOperation.Remove:
                    gate.Stop();
                    gate.DataReceived -= OnTextRecieved;
                    break;
                case ListOperation.RemoveRange:
                    for (int i = 0; i < gates.Count; i++)
                    {
                        gates[i].Stop();
                        gates[i].DataReceived -= OnTextRecieved;
                    }
                    break;
                case ListOperation.Insert:
                    gate.DataReceived += OnTextRecieved;
                    break;
                case ListOperation.Clearance:
                    _gates.ForEach(g =>
                                       {
                                           g.DataReceived -= OnTextRecieved;
                                           g.Stop();
                                       });
                    break;
                case ListOperation.SyncRequired:
                    _gates.ForEach(g =>
                                       {
                                           g.DataReceived -= OnTextRecieved;
                                           g.DataReceived += OnTextRecieved;
                                           g.Start();
                                       });
                    break;
            }
        }
        #region Play mode
        /// <summary>
        /// Ignored while already playing. Sets the replay bounds, resets speed to the default,
        /// jumps the timer to from, then announces the change; from here on CurrentUTCTime follows
        /// the timer.
        /// </summary>
        public static void PlayModeStart(System.DateTime from, System.DateTime to)
        {
            if (!_playingMode)
            {
                _maxPlayingTime = to;
                _minPlayingTime = from;
                _playingMode = true;
                _timer.Scale =  _defaultPlaySpeed;
                _timer.Time = from;
                RaisePlayModeChangedEvent();
            }
        }

        /// <summary>
        /// _playingMode is cleared before the timer is set, so CurrentUTCTime already returns the
        /// real program clock and the timer jumps back to real time instead of staying at the
        /// replay time.
        /// </summary>
        public static void PlayModeStop()
        {
            if (_playingMode)
            {
                _playingMode = false;
                RaisePlayModeChangedEvent();
                _timer.Time = CurrentUTCTime;
            }
        }

        /// <summary>
        /// Outside play mode the call has no effect.
        /// </summary>
        public static void SetPlaySpeed(int p)
        {
            if (_playingMode)
            {
                _timer.Scale = p;
            }
        }

        /// <summary>
        /// Gives the latest plan end among flights departing on today's program date or in flight,
        /// skipping Invalid ones, plus 10 minutes. Example: valid plans ending at 14:20 and 18:05
        /// give 18:15; with no such flight the result is 00:10 today.
        /// </summary>
        public static System.DateTime GetMaximumPlayingTime()
        {
            System.DateTime today = GetArmTime().Date;
            List<Flight> todayFlights = FlightManager.Flights.FindAll(f => f.DepartureTime.Date == today || f.InFlight);
            System.DateTime maximumTime = today;

            todayFlights.ForEach(
                f =>
                    {
                        if (f.ExecuteState != FlightExecuteState.Invalid)
                            if (f.FlightPlan.Last.Time > maximumTime)
                                maximumTime = f.FlightPlan.Last.Time;
                    });

            return maximumTime.AddMinutes(10);
        }
        #endregion

        /// <summary>
        /// Real program time as dd MMM HH:mm:ss, followed in play mode by " / " and the replay time
        /// as HH:mm:ss; the month name follows the current culture.
        /// </summary>
        public static string GetCurrentTimeText()
        {
            string result;
            System.DateTime realTime = GetArmTime();
            result = realTime.ToString("dd MMM HH:mm:ss");

            if (_playingMode)
                result += " / " + _timer.Time.ToString("HH:mm:ss");

            return result;
        }

        /// <summary>
        /// Keeps the current map file under a name that starts with the UTC timestamp, then copies
        /// the backup into its place. Nothing happens without a backup file. Any file error ends
        /// the remaining steps and is swallowed, so if the first copy fails the current file is
        /// left as it was.
        /// </summary>
        public static void RestoreBackupMap()
        {
            string fileName = Utils.ExtendPathToLocalData(Map.MapFileName);
            string backupFileName = Utils.ExtendPathToLocalData(Map.MapBackupFileName);
            string initialMapFileName = Utils.ExtendPathToLocalData(System.DateTime.UtcNow.ToString("yyyy.MM.dd HH.mm.ss") + " - " + Map.MapFileName);

            if (System.IO.File.Exists(backupFileName))
            {
                try
                {
                    System.IO.File.Copy(fileName, initialMapFileName);
                    System.IO.File.Delete(fileName);
                    System.IO.File.Copy(backupFileName, fileName);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Runs only when a merged guides map exists; any error is swallowed, so callers get no
        /// sign of failure.
        /// </summary>
        public static void SaveMergedGuides()
        {
            //сохраняем карту
            if (Guides.MergedGuides.Map != null)
                try
                {
                    var savePath = Utils.ExtendPathToLocalData("map.dat");
                    Map.Current.SaveMap(savePath);

                    Map.ApplyMergedMap();
                    // Written as SaveMap(string) writes it: the XML map folder, which LoadMap reads first, and map.dat.
                    SaveMap(savePath);
                }
                catch (Exception)
                {
                }
        }

        #region Работа с картой
        /// <summary>
        /// Utils.SaveWithBackup calls SaveMap(string) with the local map file name.
        /// </summary>
        public static void SaveMap()
        {
            string fileName = Utils.ExtendPathToLocalData(Map.MapFileName);
            Utils.SaveWithBackup(fileName, SaveMap);
        }

        /// <summary>
        /// Writes the map twice: as XML files into the Map folder and as a binary file. An XML
        /// failure is only logged and the binary write still runs, so the return value reflects the
        /// binary write alone.
        /// </summary>
        public static bool SaveMap(string fileName)
        {
            try
            {
                string catalogName = System.IO.Path.Combine(Utils.Settings.PathToLocalData, "Map");
                Map.SerializeToXmlFiles(Map.Current, catalogName, false);
            }
            catch (Exception e)
            {
                Utils.Log.Add(e);
            }


            try
            {
                StaticSerializer.SerializeToBinary(fileName, Map.Current);
                return true;
            }
            catch (Exception e)
            {
                Utils.Log.Add(e);
                return false;
            }
        }

        /// <summary>
        /// Resolves the map file in the local data folder and lets Utils.LoadFromBackupAsNeed call
        /// LoadMap(string) with it.
        /// </summary>
        public static void LoadMap()
        {
            // every program that loads the map passes here: the map's points take their X and Y from the zero as they are made
            SetMapCenter();
            #region Список разрешённых типов
            var addedTypes = new List<Type>(StaticSerializer.GetTypesList(typeof(Logger).FullName));
            if (addedTypes.Contains(typeof(FlightInfo)))
                addedTypes.Add(typeof(FlightInfo));
            #endregion
            string fileName = Utils.ExtendPathToLocalData(Map.MapFileName);
            // LoadMap(string) reads the XML map folder first; it runs even when there is no binary file
            // (MapLoader writes the folder and map_yyMMdd.dat, not map.dat)
            if (Utils.LoadFromBackupAsNeed(fileName, LoadMap) == null && !System.IO.File.Exists(fileName))
                LoadMap(fileName);
        }

        /// <summary>
        /// The map projection's zero point: the settings' MapCenterPoint (the site's map centre).
        /// </summary>
        static void SetMapCenter()
        {
            // An empty or whitespace setting is replaced by a fixed centre and written back to the
            // settings, so later reads see the same value.
            if(String.IsNullOrWhiteSpace(Utils.Settings.MapCenterPoint))
            {
                // The fallback centre depends on RunSettings.Settings.ControlAreaLargerThenZone,
                // which the program's run settings (the GUI's workstation, a server's DetermineOptions) set before the map loads.
                Utils.Settings.MapCenterPoint = RunSettings.Settings.ControlAreaLargerThenZone ? "664720с 0934631в" : "501604С 1360038В";
            }
            
            // The parsed coordinate replaces Coordinate.ZeroPoint for the whole program.
            CoordinateField cf = Field.Create<CoordinateField>(null, Utils.Settings.MapCenterPoint);
            Coordinate.ZeroPoint = cf.Coordinate;
        }

        /// <summary>
        /// loadFromXml is always true here, so the binary file is read only when the XML folder
        /// yields no map. SetMap runs even with null and then installs an empty map, and routes are
        /// synced to points only for a map read from XML. Any exception is logged and gives false,
        /// and SetMap may then not have run.
        /// </summary>
        public static bool LoadMap(string fileName)
        {
            try
            {
                //Пока считаем, что нам необходимо всегда перечитывать из Xml
                bool loadFromXml = true;
                string catalogName = System.IO.Path.Combine(Utils.Settings.PathToLocalData, "Map");
                Map map = null;
                if (loadFromXml)
                    map = Map.DeserializeFromXmlFiles(catalogName);
                // with neither the folder nor the file (a workstation's first start) SetMap gives the empty map
                if ((!loadFromXml || map == null) && System.IO.File.Exists(fileName))
                    map = StaticSerializer.DeserializeFromBinary<Map>(fileName);
                SetMap(map);
                if (loadFromXml && map != null)
                    Map.SyncAirwaysRoutesWithPoints(map);
                return true;
            }
            catch (Exception e)
            {
                Utils.Log.Add(e);
                return false;
            }
        }

        /// <summary>
        /// Installs the map and derives the control and view areas from the settings before raising
        /// MapLoaded, so handlers see finished areas.
        /// </summary>
        public static void SetMap(Map map)
        {
            Map = map ?? new Map();

            if (RunSettings.Settings.ControlAreaLargerThenZone)
            {
                // site data: the local data folder's copy, else the one shipped in the shared data folder
                string border = Utils.ExtendPathToLocalData("russia_bnd.txt");
                Map.ViewArea = Map.ControlArea = Map.LoadBorder(System.IO.File.Exists(border) ? border : Utils.ExtendPathToSharedData("russia_bnd.txt"));
                // Each ZC volume code is appended to the ControlArea setting with a trailing
                // comma; volumes A and B append "A,B,".
                Map[VolumeType.ZC].ForEach(av => Utils.Settings.ControlArea += av.Code + ",");
            }
            else
            {
                var vt = (VolumeType)App.Current.ControlAreaType;

                // More than one comma-separated part builds a composite area from all matching
                // volumes. "A,B" and even "A," take this path, while a lone "A" takes the
                // single-volume Find, which gives the first match or null. Matching uses string
                // Contains, so a code counts when it appears anywhere in the setting text.
                if (Utils.Settings.ControlArea.Split(new char[] { ',' }).Length > 1)
                {
                    Map.ControlArea = new AirspaceVolume();
                    Map.ControlArea.Border = null;
                    lock (Map.Volumes)
                        Map.ControlArea.Children.AddRange(Map[vt].FindAll(v => Utils.Settings.ControlArea.Contains(v.Code)));

                    // The children's borders are united and the first resulting outline becomes
                    // the area border; when none comes back, the border stays null.
                    var borders = AirspaceVolume.UniteBorders(Map.ControlArea.Children.ConvertAll(v => v.Border.List));
                    if (borders.Count > 0)
                    {
                        Map.ControlArea.Border = new EventedList<Coordinate>();
                        Map.ControlArea.Border.AddRange(borders[0]);
                    }
                }
                else
                    lock (Map.Volumes)
                        Map.ControlArea = Map[vt].Find(v => Utils.Settings.ControlArea.Contains(v.Code));

                // The view area gathers every volume whose code appears in the ViewArea setting;
                // with exactly one match, that volume itself becomes the view area.
                Map.ViewArea = new AirspaceVolume();
                Map.ViewArea.Border = null;
                lock (Map.Volumes)
                    Map.ViewArea.Children.AddRange(Map[vt].FindAll(v => Utils.Settings.ViewArea.Contains(v.Code)));

                if (Map.ViewArea.Children.Count == 1)
                    Map.ViewArea = Map.ViewArea.Children[0];

                // Bounds are refreshed only on this branch, not after the border-file branch
                // above.
                Map.UpdateBounds();
            }

            Map.LoadStateBorder();

            RaiseMapLoadedEvent();
        }

        /// <summary>
        /// Appends the objects of a binary GIS file to the current GisMap under its lock instead of
        /// replacing them, so repeated calls add up. Any load or format error is ignored without
        /// logging.
        /// </summary>
        public static void LoadGis(string fileName)
        {
            System.IO.Stream stream;
            GisMap map;
            try
            {
                stream = FileDataLoader.LoadBinary(fileName, true);
                map = StaticSerializer.DeserializeFromBinary<GisMap>(stream, true);
                lock (GisMap.Objects)
                    GisMap.Objects.AddRange(map.Objects);
            }
            catch { }
        }
        #endregion Работа с картой

        /// <summary>
        /// Reads the newest session archive through LoadSessions with loadOnlyLast, and puts into
        /// the live lists the telegrams received and flights arriving within the last seven days,
        /// plus every RPL flight; templates are kept whatever their date. loadOnlyLast ignores from
        /// and to, so the archive may reach further back, and a 31-day cut of the same data becomes
        /// the new SessionLogData.LogData.
        /// </summary>
        public static void LoadSessionsFromLastWeek(StartupTask task = null)
        {
             var now = CurrentUTCTime;

             var fromDefault = now.Date.Subtract(TimeSpan.FromDays(7));
             List<Telegram> telegramsDefault = new List<Telegram>();
             List<Flight> flightsDefault = new List<Flight>();
             List<RPLFlight> rplFlightsDefault = new List<RPLFlight>();
             List<LogRecord> logRecordsDefault = new List<LogRecord>();

            LoadSessions(fromDefault, now, telegramsDefault, flightsDefault, rplFlightsDefault, logRecordsDefault, true, null, task);
            List<Telegram> telegrams = telegramsDefault.FindAll(t => t.IsTemplate || t.TelegramReceivingDateTime.Date >= fromDefault);
            List<Flight> flights = flightsDefault.FindAll(f => f.ArrivialTime >= fromDefault);
            TelegramManager.Telegrams.List.AddRange(telegrams);
            FlightManager.Flights.List.AddRange(flights);
            FlightManager.RPLFlights.List.AddRange(rplFlightsDefault);
            // Older records come first, followed by those already logged in this run, and the log
            // is rebuilt between BeginUpdate and EndUpdate.
            List<LogRecord> logRecords = logRecordsDefault.FindAll(r => r.Time.Date >= fromDefault);
            logRecords.AddRange(Utils.Log.Records.List);
            Utils.Log.Records.BeginUpdate();
            Utils.Log.Records.Clear();
            Utils.Log.Records.AddRange(logRecords);
            Utils.Log.Records.EndUpdate();

            now = CurrentUTCTime;
            var fromMonthly = now.Date.Subtract(TimeSpan.FromDays(31));
            var telegramsMonthly = telegramsDefault.FindAll(t => t.IsTemplate || t.TelegramReceivingDateTime.Date >= fromMonthly);
            var logRecordsMonthly = logRecordsDefault.FindAll(r => r.Time.Date >= fromMonthly);
            var flightsMonthly = flightsDefault.FindAll(f => f.DepartureTime > fromMonthly);
            var session = new SessionLogData();
            session.Telegrams.AddRange(telegramsMonthly);
            session.Flights.AddRange(flightsMonthly);
            session.RplFlights.AddRange(rplFlightsDefault);
            SessionLogData.LogData = session;

            // If the default gate was started silently, its data events are switched on only now,
            // after the sessions are in place.
            if (!ReferenceEquals(null, DefaultGate))
                DefaultGate.AllowRaiseDataReceivedEvent = true;
         }

        /// <summary>
        /// Picks *.pts session files from the logs folder, orders them and reads them one by one
        /// into the four output lists. With loadOnlyLast the first file that loads is used and the
        /// loop stops. Otherwise files whose name dates touch the from–to range are merged, with
        /// later files replacing equal telegrams, flights and RPL flights. Cancelling the
        /// BackgroundWorker stops the loop before the next file.
        /// </summary>
        public static void LoadSessions(System.DateTime from, System.DateTime to, List<Telegram> telegramsList,
         List<Flight> flightsList, List<RPLFlight> rplFlightsList, List<LogRecord> logRecordsList, bool loadOnlyLast = true, BackgroundWorker worker = null, StartupTask task = null)
        {
            string pathToLogs = Utils.Settings.PathToLogs;
            List<string> validSessionFiles = new List<string>();

            var files = new List<string>(Directory.GetFiles(pathToLogs, "*.pts"));
            string sessionFilePath = System.IO.Path.Combine(Utils.Settings.PathToLogs, "session_autosave.pts");
            bool fileExistsSessionFilePath = false;
            // The autosave file is taken out so it is not sorted with the others; it is placed
            // first afterwards.
            if (files.Contains(sessionFilePath))
            {
                files.Remove(sessionFilePath);
                fileExistsSessionFilePath = true;
            }

            if (loadOnlyLast)
                validSessionFiles.AddRange(files);
            else
                foreach (string file in files)
                {
                    #region Отбор файлов
                    System.Nullable<System.DateTime> tempStart, tempEnd;

                    ExtractStartEndDateTimesFromSessionFileName(System.IO.Path.GetFileName(file), out tempStart, out tempEnd);

                    if (tempStart.HasValue && tempEnd.HasValue)
                    {
                        // A file is kept when its start or its end lies between from and to; names
                        // that do not parse give nulls and are skipped.
                        if (Utils.ValueBetween(tempStart.Value, from, to) || Utils.ValueBetween(tempEnd.Value, from, to))
                            validSessionFiles.Add(file);
                    }
                    #endregion
                }
            #region Сортировка списка по времени создания файла
            // Sorted by creation time in ascending order. Two files with the same time make Add
            // throw; this is logged and the later file is left out.
            SortedDictionary<System.DateTime, string> list = new SortedDictionary<System.DateTime, string>();
            foreach (string file in validSessionFiles)
                try
                {
                    list.Add(System.IO.File.GetCreationTime(file), file);
                }
                catch (Exception ex)
                {
                    Utils.Log.Add("Найдено несколько сессий с одинаковым временем создания.", ex);
                }

            validSessionFiles.Clear();
            foreach (KeyValuePair<System.DateTime, string> pair in list)
            {
                validSessionFiles.Add(pair.Value);
            }
            // Turns the list newest first, then the autosave file goes to the front; without
            // loadOnlyLast the whole list is reversed again, oldest to newest with autosave last.
            // Example: files made at 09:00 and 10:00 plus autosave give autosave, 10:00, 09:00 in
            // the first mode and 09:00, 10:00, autosave in the second.
            if ((validSessionFiles.Count > 1) && (System.IO.File.GetCreationTime(validSessionFiles[0]) < System.IO.File.GetCreationTime(validSessionFiles[validSessionFiles.Count - 1])))
                validSessionFiles.Reverse();
            #endregion
            if (fileExistsSessionFilePath) validSessionFiles.Insert(0, sessionFilePath);
            if (!loadOnlyLast) validSessionFiles.Reverse();
            var flights = new List<Flight>();
            var rplFlights = new List<RPLFlight>();
            var telegrams = new List<Telegram>();
            var logRecords = new List<LogRecord>();
            foreach (var fileName in validSessionFiles)
            {
                if (worker != null && worker.CancellationPending)
                    break;
                if (task != null) task.State = "Загрузка";
                // A missing or unreadable file gives null and the loop moves on, so in
                // loadOnlyLast mode the next newest file is tried.
                SessionLogData data = LoadSessionLogData(fileName);
                if (data != null)
                {
                    #region вывод числа прочитанных объектов в лог
                    {
                        string number = string.Empty;
                        foreach (Flight f in data.Flights)
                            number = number + f.ToString() + " ";
                        Utils.Log.Add(string.Format("Загружено {0} планов: {1}", data.Flights.Count, number), LogRecordType.Information);
                    }
                    {
                        string number = string.Empty;
                        foreach (RPLFlight f in data.RplFlights)
                            number = number + f.ToString() + " ";
                        Utils.Log.Add(string.Format("Загружено {0} РПЛ: {1}", data.RplFlights.Count, number),
                                      LogRecordType.Information);
                    }
                    #endregion
                    #region Обработка телеграмм
                    if (data != null)
                    {
                        if (task != null) task.State = "Обработка телеграмм";

                        // Progress is reported every step telegrams, with a step of at least 50:
                        // 2000 telegrams give a step of 200, and 300 telegrams give 50.
                        int count = 0, maxCount = data.Telegrams.Count, step = Math.Max(50, maxCount / 10);
                        System.Action<Telegram> action = null;

                        action = delegate(Telegram t)
                        {
                            t.OnDeserializedMethod(null, null);
                            Interlocked.Increment(ref count);
                            if ((task != null) && ((count % step) == 0))
                                task.State = string.Format("Обработка телеграмм: {0}/{1}", count, maxCount);
                        };
                        ParallelManager.For(action, data.Telegrams, "Manager.Telegrams.OnDeserialized");

                        if (task != null) task.State = "Обработка планов";

                        // Telegrams held as flight sources get the same deserialization step, and
                        // zone intersections are recalculated for each flight.
                        ParallelManager.For(delegate (Flight f)
                        {
                            f.Sources.ForEach(delegate (IFlightSource fs)
                            {
                                if (fs is Telegram)
                                    ((Telegram)fs).OnDeserializedMethod(null, null);
                            });

                            FlightManager.UpdateZoneIntersects(f);
                        }, data.Flights, "Manager.Flights.OnDeserialized");

                        ParallelManager.For(delegate (RPLFlight f)
                        {
                            f.Sources.ForEach(delegate (IFlightSource fs)
                            {
                                if (fs is Telegram)
                                    ((Telegram)fs).OnDeserializedMethod(null, null);
                            });

                            FlightManager.UpdateZoneIntersects(f);
                        }, data.RplFlights, "Manager.RplFlights.OnDeserialized");

                        // Stops after the first loaded file. The break comes before the session
                        // log is gathered, so this mode returns no log records.
                        if (loadOnlyLast)
                        {
                            telegrams.AddRange(data.Telegrams);
                            flights.AddRange(data.Flights);
                            rplFlights.AddRange(data.RplFlights);
                            break;
                        }

                        // The archive (several sessions) hands back each session's log too.
                        if (!ReferenceEquals(null, data.Log)) logRecords.AddRange(data.Log.Records);

                        // Later sessions win: an equal telegram already collected is removed and
                        // replaced inside the collected flights' sources before the new one is
                        // added.
                        for (int i = 0; i < data.Telegrams.Count; i++)
                        {
                            Telegram item = data.Telegrams[i];
                            Telegram equalTelegram = FindEqualsTelegram(telegrams, item);
                            if (!ReferenceEquals(null, equalTelegram))
                            {
                                telegrams.Remove(equalTelegram);
                                ReplaceTelegramInFlights(flights, equalTelegram, item);
                            }
                            telegrams.Add(item);
                        }

                        // Flights match by Equals and RPL flights by Id; the newer copy replaces
                        // the older one.
                        for (int i = 0; i < data.Flights.Count; i++)
                        {
                            Flight item = data.Flights[i];
                            Flight equalFlight = FindEqualsFlight(flights, item);
                            if (!ReferenceEquals(null, equalFlight))
                                flights.Remove(equalFlight);
                            flights.Add(item);
                        }

                        if (!ReferenceEquals(null, data.RplFlights))
                            for (int i = 0; i < data.RplFlights.Count; i++)
                            {
                                RPLFlight item = data.RplFlights[i];
                                RPLFlight equalFlight = FindEqualsRplFlight(rplFlights, item);
                                if (!ReferenceEquals(null, equalFlight))
                                    rplFlights.Remove(equalFlight);
                                rplFlights.Add(item);
                            }
                    }
                    #endregion
                }
            }
            // Results are appended to the caller's lists, which may already hold items.
            telegramsList.AddRange(telegrams);
            flightsList.AddRange(flights);
            rplFlightsList.AddRange(rplFlights);
            logRecordsList.AddRange(logRecords);
        }

        /// <summary>
        /// Returns null for a missing file or a failed load, and logs the failure together with the
        /// file's creation time.
        /// </summary>
        public static SessionLogData LoadSessionLogData(string fileName)
        {
            if (!System.IO.File.Exists(fileName))
                return null;

            try
            {
                var data = SessionLogData.LoadCompressedData(fileName);
                Utils.Log.Add( string.Format("Успешная загрузка сессии из файла \"{0}\". Дата/время создания файла: {1}", fileName, System.IO.File.GetCreationTime(fileName)), LogRecordType.Information);
                return data;
            }
            catch (Exception ex)
            {
                Utils.Log.Add(string.Format("Ошибка при загрузке сессии из файла \"{0}\". Дата/время создания файла: {1}", fileName, System.IO.File.GetCreationTime(fileName)), ex);
                return null;
            }
        }

        /// <summary>
        /// true writes session_autosave.pts, false writes the session's own file name and then
        /// deletes the autosave. Live flights, RPL flights and telegrams are copied under their
        /// locks and added to LogData when not already present by reference. An existing output
        /// file is first renamed to a backup, which is deleted on success and moved back on
        /// failure.
        /// </summary>
        public static void StoreSessionLogData(object isAutoSave)
        {
            // The cast sits outside the try, so an argument that is not a boxed bool throws to the
            // caller.
            bool isAuto = (bool)isAutoSave;

            var startTime = System.DateTime.UtcNow;

            string bakupFileName = string.Empty;
            string fileName = string.Empty;
            try
            {
                var flights = new List<Flight>(FlightManager.Flights.Count);
                var rplFlights = new List<RPLFlight>(FlightManager.RPLFlights.Count);
                lock (FlightManager.Flights)
                    flights.AddRange(FlightManager.Flights);
                lock (FlightManager.RPLFlights)
                    rplFlights.AddRange(FlightManager.RPLFlights);

                for (int i = 0; i < flights.Count; i++)
                {
                    var flight = flights[i];
                    if (!Utils.ContainsByRE(SessionLogData.LogData.Flights, flight))
                        SessionLogData.LogData.Flights.Add(flight);
                }
                for (int i = 0; i < rplFlights.Count; i++)
                {
                    var flight = rplFlights[i];
                    if (!Utils.ContainsByRE(SessionLogData.LogData.RplFlights, flight))
                        SessionLogData.LogData.RplFlights.Add(flight);
                }
                // The session keeps the telegrams as well as the flights, so LoadSessions gives both back.
                lock (TelegramManager.Telegrams)
                    foreach (var telegram in TelegramManager.Telegrams)
                        if (!Utils.ContainsByRE(SessionLogData.LogData.Telegrams, telegram))
                            SessionLogData.LogData.Telegrams.Add(telegram);

                SessionLogData.LogData.Session.End = CurrentUTCTime;
                
                string name = SessionLogData.LogData.OutputFileName;
                string autoSaveFileName = System.IO.Path.Combine(Utils.Settings.PathToLogs, "session_autosave.pts");
                if (isAuto) name = autoSaveFileName;

                if (System.IO.File.Exists(name))
                {
                    #region Переименовываем текущую сессию в *_backup
                    fileName = name;
                    // x.pts becomes x_backup.pts; an older backup of that name is removed first
                    // because File.Move does not overwrite an existing file.
                    bakupFileName = name.Replace(".pts", "_backup.pts");

                    if (System.IO.File.Exists(bakupFileName))
                        System.IO.File.Delete(bakupFileName);

                    System.IO.File.Move(fileName, bakupFileName);
                    #endregion
                }

                SessionLogData.LogData.SaveCompressedData(name);

                if (!isAuto && System.IO.File.Exists(autoSaveFileName))
                    System.IO.File.Delete(autoSaveFileName);

                if (System.IO.File.Exists(bakupFileName))
                    System.IO.File.Delete(bakupFileName);
            }
            catch (Exception ex)
            {
                Utils.Log.Add(ex);
                // Restoring runs only when this call made a backup: the partly written file is
                // removed and the backup is moved back under the original name.
                if (!string.IsNullOrEmpty(bakupFileName))
                    try
                    {
                        if (System.IO.File.Exists(fileName))
                            System.IO.File.Delete(fileName);

                        System.IO.File.Move(bakupFileName, fileName);
                    }
                    catch { }
            }

            var endTime = System.DateTime.UtcNow;
            Utils.WriteLineToConsole("Сессия сохранена за \"" + (endTime - startTime).TotalMilliseconds + "\" мс");
        }

        #region Работа с сессиями

        /// <summary>
        /// Names containing Monthly map both ends to today's program date. Other names must hold
        /// start and end as their first two dash-separated parts, each exactly yyyy.MM.dd HH.mm.ss;
        /// any other shape throws, is logged and gives null for both.
        /// </summary>
        private static void ExtractStartEndDateTimesFromSessionFileName(string sessionsFileName, out System.Nullable<System.DateTime> start, out System.Nullable<System.DateTime> end)
        {
            try
            {
                if (sessionsFileName.Contains("Monthly"))
                {
                    start = CurrentUTCTime.Date;
                    end = CurrentUTCTime.Date;
                    return;
                }

                string[] array = sessionsFileName.Split('-');
                string s_start = array[0];
                string s_end = array[1];
                const string format = "yyyy.MM.dd HH.mm.ss";

                start = System.DateTime.ParseExact(s_start, format, CultureInfo.InvariantCulture);
                end = System.DateTime.ParseExact(s_end, format, CultureInfo.InvariantCulture);

                return;
            }
            catch (Exception exc)
            {
                Utils.Log.Add(exc);
                start = null;
                end = null;
            }
        }

        /// <summary>
        /// Latest end time parsed from any session file name in the logs folder, or
        /// DateTime.MinValue when none parses.
        /// </summary>
        private static System.DateTime GetLastSessionEndTime()
        {
            string pathToLogs = Utils.Settings.PathToLogs;
            List<string> files = new List<string>(Directory.GetFiles(pathToLogs, "*.pts"));

            System.DateTime lastEndTime = System.DateTime.MinValue;

            foreach (string fileName in files)
            {
                #region Извлечение из имени файла даты начала и окончания сессии.
                System.Nullable<System.DateTime> tempStart, tempEnd;
                ExtractStartEndDateTimesFromSessionFileName(System.IO.Path.GetFileName(fileName), out tempStart, out tempEnd);

                if (tempEnd.HasValue)
                    if (lastEndTime < tempEnd.Value)
                        lastEndTime = tempEnd.Value;
                #endregion
            }
            return lastEndTime;
        }

        /// <summary>
        /// First item whose Equals accepts the flight, or null.
        /// </summary>
        public static Flight FindEqualsFlight(List<Flight> flights, Flight flight)
        {
            for (int i = 0; i < flights.Count; i++)
            {
                Flight item = flights[i];
                if (item.Equals(flight))
                    return item;
            }

            return null;
        }

        /// <summary>
        /// Matches by Id alone and returns the first hit or null.
        /// </summary>
        public static RPLFlight FindEqualsRplFlight(List<RPLFlight> flights, RPLFlight flight)
        {
            Comparison<RPLFlight> comparer = delegate(RPLFlight f1, RPLFlight f2) { return f1.Id.CompareTo(f2.Id); };

            for (int i = 0; i < flights.Count; i++)
            {
                RPLFlight item = flights[i];
                if (comparer(item, flight) == 0)
                    return item;
            }
            return null;
        }

        /// <summary>
        /// Returns the first telegram the comparer calls equal. The key is chosen per pair, so a
        /// telegram with ID 5 against one with ID 0 falls through to Identifier or text. The text
        /// fallback uses String.CompareTo, which compares by the current culture.
        /// </summary>
        public static Telegram FindEqualsTelegram(List<Telegram> telegrams, Telegram telegram)
        {
            Comparison<Telegram> comparer = delegate(Telegram t1, Telegram t2)
            {
                //сначала сравниваем по id.
                if ((t1.ID > 0) && (t2.ID > 0)) return t1.ID.CompareTo(t2.ID);
                //затем по Identifier
                if (!string.IsNullOrEmpty(t1.Identifier) && !string.IsNullOrEmpty(t2.Identifier))
                    return t1.Identifier.CompareTo(t2.Identifier);
                //Крайний случай - сравниваем по тексту (разбор телеграмм в многопоточном режиме при этом может нарушить порядок)
                return t1.Text.CompareTo(t2.Text);
            };

            for (int i = 0; i < telegrams.Count; i++)
            {
                Telegram item = telegrams[i];
                if (comparer(item, telegram) == 0)
                    return item;
            }
            return null;
        }

        /// <summary>
        /// Each reference to early in a flight's Sources is swapped for telegram at the same index,
        /// keeping the source order; flights with no sources are skipped.
        /// </summary>
        private static void ReplaceTelegramInFlights(List<Flight> flights, Telegram early, Telegram telegram)
        {
            for (int i = 0; i < flights.Count; i++)
            {
                Flight fl = flights[i];
                if (!ReferenceEquals(null, fl.Sources) && (fl.Sources.Count > 0))
                    for (int j = 0; j < fl.Sources.Count; j++)
                        if (ReferenceEquals(early, fl.Sources[j]))
                        {
                            fl.Sources.Remove(early);
                            fl.Sources.Insert(j, telegram);
                        }
            }

        }
        #endregion Работа с сессиями
    }
}

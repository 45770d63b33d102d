/*
 * Keeps one process-wide list of telegrams and moves new ones through a fixed pipeline: outdated
 * ones are auto-ignored, duplicates are dropped, plans are calculated, and survivors are appended
 * to the shared list. All telegram state is static: the list, the queue of auto-ignored telegrams
 * waiting for the database, and the counter for negative ids. Only the instance stored in Current
 * is subscribed to Telegram's static change events. Those events feed UpdateTelegram, which syncs
 * to the database, hands flight-related telegrams to FlightManager and raises TelegramUpdated.
 * IgnoreOutdatedTelegrams reschedules itself every ten minutes, so each append also restarts that
 * timer.
 */
using System;

using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using BaseCommonLibrary;

namespace ZENDALOR
{
    /// <summary>
    /// Most state lives in static fields, so every instance works on the same telegram list. Only
    /// the instance assigned to Current receives Telegram's change events.
    /// </summary>
    public class TelegramManager
    {

        #region Fields

        /// <summary>
        /// The one shared telegram list, created in the static constructor and exposed as
        /// Telegrams. UpdateNewTelegramId and IgnoreOutdatedTelegrams lock on it before copying or
        /// filtering it.
        /// </summary>
        static readonly EventedList<Telegram> _telegrams;

        /// <summary>
        /// Holds telegrams that IgnoreOutdated marked AutoIgnored until IgnoreOutdatedTelegrams
        /// drains them and reports them to the database. All access goes through a lock on the list
        /// itself.
        /// </summary>
        static List<Telegram> _ignoredOutdated = new List<Telegram>();

        /// <summary>
        /// The pending self-rescheduling task of this instance. It is removed before a new one is
        /// added, so each call replaces the previous timer rather than stacking another.
        /// </summary>
        ScheduleTask _ignoreOutdatedTelegramsTask = null;

        #region Id для новых телеграмм.
        /// <summary>
        /// Counts downward from -1. Ids above zero are treated elsewhere as stable and are matched
        /// by value in CheckTelegramProcessed and when appending in AddTelegrams.
        /// </summary>
        static long _newTelegramId = -1;

        static object _newTelegramIdLockObject = new object();
        #endregion
        #endregion

        /// <summary>
        /// Current is assigned first, which subscribes the instance to Telegram's static events.
        /// The setter never reads _telegrams, so the list still being null at that moment does no
        /// harm.
        /// </summary>
        static TelegramManager()
        {
            Current = new TelegramManager();
            _telegrams = new EventedList<Telegram>();
        }

        #region Static

        #region Static Methods

        /// <summary>
        /// Возвращает ID для новых перевернутых телеграмм.
        /// </summary>
        /// <returns></returns>
        public static long GetNewTelegramId()
        {
            // The counter is not decremented after a value is handed out, so two calls with no
            // telegram added in between return the same id. For example, with ids -1 and -2 in the
            // list and the counter at -1, the loop steps to -3 and returns -3, and a second call
            // returns -3 again.
            lock (_newTelegramIdLockObject)
            {
                while (!ReferenceEquals(null, _telegrams.Find(t => t.ID == _newTelegramId)))
                    _newTelegramId--;

                return _newTelegramId;
            }
        }

        /// <summary>
        /// Обновляет значение свойства.
        /// </summary>
        public static void UpdateNewTelegramId()
        {
            // Copies the list under its lock so the scan runs on a snapshot. The counter then
            // becomes one below the smallest id, clamped so that it never starts above -1.
            List<Telegram> allTelegrams = new List<Telegram>();
            lock (Telegrams)
                allTelegrams.AddRange(Telegrams);

            // Worked cases: ids 5, -4 and 12 give a minimum of -4 and a counter of -5. Ids 3 and 7
            // give 3, clamped to 0, then -1. An empty list leaves long.MaxValue, which is clamped
            // to 0 and becomes -1.
            long newTelegramId = long.MaxValue;

            for (int i = 0; i < allTelegrams.Count; i++)
                if (newTelegramId > allTelegrams[i].ID)
                    newTelegramId = allTelegrams[i].ID;

            if (newTelegramId > 0) 
                newTelegramId = 0;

            newTelegramId--;

            lock (_newTelegramIdLockObject)
                _newTelegramId = newTelegramId;
        }

        #endregion
        #endregion

        #region Current

        static TelegramManager _current;

        public static TelegramManager Current
        {
            get
            {
                return _current;
            }
            set
            {
                // The old instance is unsubscribed before the swap, so at most one manager handles
                // Telegram's static events. Assigning null leaves no handler attached.
                if (!ReferenceEquals(null, _current))
                {
                    Telegram.TelegramChanged -= _current.OnTelegramChanged;
                    Telegram.TelegramLookedStateChanged -= _current.OnTelegramLookedStateChanged;
                }

                _current = value;

                if (!ReferenceEquals(null, _current))
                {
                    Telegram.TelegramChanged += _current.OnTelegramChanged;
                    Telegram.TelegramLookedStateChanged += _current.OnTelegramLookedStateChanged;
                }
            }
        }

        #endregion

        #region Events

        #region TelegramUpdated
        /// <summary>
        /// Обновлена телеграмма.
        /// </summary>
        public static event EventHandler<TelegramUpdatedEventArgs> TelegramUpdated;
        /// <summary>
        /// Вызывает событие <see cref="TelegramUpdated"/>
        /// </summary>
        /// <param name="telegram">Телеграмма, которую обновили.</param>
        /// <param name="reason">Причина изменения телеграммы.</param>
        public static void RaiseTelegramUpdatedEvent(Telegram telegram, TelegramUpdatedReason reason)
        {
            // The telegram itself is passed as the sender and is also carried in the arguments.
            if (!ReferenceEquals(null, TelegramUpdated))
                TelegramUpdated(telegram, new TelegramUpdatedEventArgs(telegram, reason));
        }
        #endregion

        #region SelectedDraftTelegram
        public static event EventHandler<SelectedTelegramEventArgs> SelectedDraftTelegram;
        /// <summary>
        /// Unlike TelegramUpdated, this event is raised with a null sender. The dialog flag is
        /// passed through unchanged and defaults to true.
        /// </summary>
        public static void RaiseSelectedDraftTelegramEvent(Telegram telegram, bool showSelectRecipientsDialog = true)
        {
            if (!ReferenceEquals(null, SelectedDraftTelegram))
            {
                SelectedDraftTelegram(null, new SelectedTelegramEventArgs(telegram, showSelectRecipientsDialog));
            }
        }
        #endregion

        #endregion

        #region TelegramTypesToMerge
        /// <summary>
        /// MergeTelegrams joins only telegrams whose type is in this list. It is a public mutable
        /// static, so any change affects every later merge.
        /// </summary>
        public static List<TelegramType> TelegramTypesToMerge = new List<TelegramType>
                                                                    {
                                                                        TelegramType.PLN,
                                                                        TelegramType.PPL,
                                                                        TelegramType.Undefined
                                                                    };
        #endregion

        #region Private         
        /// <summary>
        /// Passes non-null arguments, so UpdateTelegram takes its event-raising path and may write
        /// to the database.
        /// </summary>
        protected virtual void OnTelegramChanged(object sender, TelegramChangedEventArgs e)
        {
            UpdateTelegram(e.Telegram, e);
        }

        /// <summary>
        /// Only incoming telegrams are written, and only when both the database connection and
        /// telegram sync are enabled. Failures are logged and do not reach the event source.
        /// </summary>
        protected virtual void OnTelegramLookedStateChanged(object sender, EventArgs e)
        {
            var telegram = sender as Telegram;
            if (ReferenceEquals(null, telegram))
                return;

            try
            {
                if (RunSettings.Settings.DBConnect && RunSettings.Settings.DBTelegramSync && Manager.DataConnection != null && telegram.Incoming)
                    Manager.DataConnection.AddOrUpdateTelegram(telegram);
            }
            catch (Exception ex)
            {
                Utils.Log.Add(ex);
            }
        }
        #endregion

        #region Public
        public static EventedList<Telegram> Telegrams
        {
            get { return _telegrams; }
        }

        /// <summary>
        /// Starts at -1, so an empty list, or one with only ids of -1 and below, returns -1.
        /// </summary>
        public virtual long GetMaxId()
        {
            long maxId = -1;
            _telegrams.ForEach(t =>
                {
                    if (t.ID > maxId)
                        maxId = t.ID;
                });
            return maxId;
        }

        /// <summary>
        /// The state is Accepted while sending and handling, and Processed afterwards. When no gate
        /// is given and Manager.DefaultGate is null, nothing is sent, yet the update still runs and
        /// the state still becomes Processed. UpdateTelegram logs its own exceptions, so the reset
        /// to None comes from failures in the gate lookup or in Send.
        /// </summary>
        public static void SendTelegram(Telegram telegram, DataGate dataGate = null)
        {
            telegram.ProcessState = TelegramProcessState.Accepted;
            try
            {
                if (ReferenceEquals(null, dataGate))
                    dataGate = Manager.DefaultGate;

                if (!ReferenceEquals(null, dataGate))
                    dataGate.Send(telegram, null);

                // The ProcessStateChanged reason makes UpdateTelegram raise TelegramUpdated and,
                // for incoming telegrams, write them to the database.
                Current.UpdateTelegram(telegram,
                                       new TelegramChangedEventArgs(telegram,
                                                                    TelegramUpdatedReason.TelegramProcessStateChanged));

                telegram.ProcessState = TelegramProcessState.Processed;
            }
            catch (Exception ex)
            {
                telegram.ProcessState = TelegramProcessState.None;
                Utils.Log.Add(ex);
            }
        }

        /// <summary>
        /// Takes the full pipeline: outdated check, duplicate check, plan calculation and append.
        /// </summary>
        public virtual void AddTelegram(Telegram telegram)
        {
            AddTelegrams(new[] { telegram });
        }

        public virtual void AddTelegrams(IEnumerable<Telegram> telegrams, bool onlyAppendToTelegramsList = false)
        {
            // The fast path skips the outdated and duplicate checks and the plan calculation, and
            // appends every telegram without an id check. Only the whole-list outdated pass and
            // its rescheduling still run.
            if (onlyAppendToTelegramsList)
            {
                _telegrams.AddRange(telegrams);
                IgnoreOutdatedTelegrams();
                return;
            }

            #region Игнорирование устаревших телеграмм
            ShowProgressHandler.DefaultUpdate(0, "Игнорирование устареших телеграмм...", 1);
            // Telegrams are marked AutoIgnored in place and queued in _ignoredOutdated. The
            // database update is left to the IgnoreOutdatedTelegrams call at the end of this
            // method.
            IgnoreOutdated(telegrams);
            ShowProgressHandler.DefaultUpdate(100, "Игнорирование устареших телеграмм завершено", 1);
            #endregion

            #region Исключение повторяющихся телеграмм

            ShowProgressHandler.DefaultUpdate(0, "Исключение повторных телеграмм...", 1);

            var finalTelegrams = new List<Telegram>();

            var telegramLog = new List<LogRecord>();

            foreach (var telegram in telegrams)
            {
                // Duplicates are dropped completely: they are not logged as received, not handled
                // and not appended.
                if (CheckTelegramProcessed(telegram))
                    continue;

                // Records for incoming telegrams are collected here and written to the log in one
                // batch after the loop.
                if (telegram.Incoming)
                    telegramLog.Add(new LogRecord()
                                        {
                                            Type = LogRecordType.Event,
                                            Attachment = telegram,
                                            Text = $"Телеграмма {telegram.Identifier} ({telegram.ID}) поступила на обработку"
                                        });

                finalTelegrams.Add(telegram);
            }

            Utils.Log.AddRange(telegramLog);

            ShowProgressHandler.DefaultUpdate(100, "Исключение повторных телеграмм завершено", 1);
            #endregion

            #region Создаем планы
            // Outgoing, template, ignored and already processed telegrams are appended later but
            // get no plan calculation.
            var newTelegrams = finalTelegrams.FindAll(t => t.Incoming && !t.IsTemplate && !t.IsIgnored && t.ProcessState != TelegramProcessState.Processed);
            int counter = 0;
            int maxCount = newTelegrams.Count;
            // Progress is reported every part-th telegram, with part at least 10. For example, 35
            // telegrams give part 10 and updates at 10, 20 and 30, while 250 give part 25 and
            // updates at 25, 50 and so on up to 250 (100%).
            int part = Math.Max(10, newTelegrams.Count / 10);
            if (maxCount > 0)
            {
                string comment = string.Format("{0} ({1}/{2}); ", "Расчет планов", 0, maxCount);
                ShowProgressHandler.DefaultUpdate(0, comment, 1);
                // With a degree of parallelism of 1, the body runs for one telegram at a time. A
                // failure in one telegram is logged and the loop moves on to the next.
                var parallelOptions = new ParallelOptions() { MaxDegreeOfParallelism = 1 };
                Parallel.ForEach(newTelegrams, parallelOptions,
                                 t =>
                                 {
                                     try
                                     {
                                         // Null arguments mean no database write and no
                                         // TelegramUpdated event. Only HandleTelegram (unless
                                         // diagnostics report an error) and UpdateStatus run.
                                         UpdateTelegram(t, null);
                                         Interlocked.Increment(ref counter);
                                         if (BaseCommonLibrary.RunSettings.Settings.ShowTelegramParseProgress)
                                             if (counter % part == 0)
                                                 ShowProgressHandler.DefaultUpdate(counter * 100 / maxCount,
                                                                                   string.Format("{0} ({1}/{2}); ",
                                                                                                 "Расчет планов",
                                                                                                 counter, maxCount), 1);
                                     }
                                     catch (Exception ex)
                                     {
                                         Utils.Log.Add(ex);
                                     }
                                 });
                ShowProgressHandler.DefaultUpdate(-1, "Расчет планов завершен", 1);
            }
            #endregion

            // The bulk-update bracket is used only when more than one telegram is appended; a
            // single telegram is added directly.
            bool linesAdded = finalTelegrams.Count > 1;

            if (linesAdded)
                _telegrams.BeginUpdate();

            foreach (var telegram in finalTelegrams)
            {
                // A telegram with an id of zero or below never matches, so it is always appended.
                // A positive id already in the list is not appended a second time.
                var t = _telegrams.Find(tt => telegram.ID > 0 && tt.ID == telegram.ID);
                if (ReferenceEquals(null, t))
                    _telegrams.Add(telegram);
            }
            
            if (linesAdded)
                _telegrams.EndUpdate(true);

            // Also covers telegrams already in the list and restarts the ten-minute timer.
            IgnoreOutdatedTelegrams();
            
            ShowProgressHandler.DefaultUpdate(100, "Добавление телеграмм завершено", 1);

        }

        /// <summary>
        /// For ADEXP, every space-separated recipient becomes its own line in place of the
        /// placeholder line. For example, "A B" yields " -FAC A\r\n -FAC B\r\n". This runs before
        /// the default address is applied, so a null or empty recipients value yields a single "
        /// -FAC \r\n" line.
        /// </summary>
        public virtual Telegram AddTelegram(string body, PriorityRank category, string recipients, Flight flight, bool isAdexp)
        {
            if (isAdexp)
            {
                string fac = string.Empty;

                new List<string>((recipients ?? string.Empty).Split(' ')).ForEach(s =>
                                                                fac += " -FAC " + s + "\r\n");
                body = body.Replace("-FAC ...\r\n", fac);
            }

            // The fallback address only affects the header line, not the ADEXP body.
            if (string.IsNullOrEmpty(recipients))
                recipients = Utils.Settings.AftnAddress;

            // The header line is the priority category's description, a space, the recipients and
            // CRLF.
            string header = string.Format("{0} {1}\r\n", category.GetEnumDescription(), recipients);

            Telegram telegram = Telegram.CreateTelegram(header + body, body);
            telegram.TelegramSendingDateTime = telegram.TelegramReceivingDateTime = Manager.CurrentUTCTime;
            telegram.Source = TelegramSource.Manual;
            telegram.Incoming = false;

            // The telegram is outgoing, so AddTelegrams still applies the duplicate check but
            // calculates no plan and logs no received record. It is linked to the flight only
            // after it is in the list.
            AddTelegram(telegram);

            if (!ReferenceEquals(null, flight))
                FlightManager.LinkFlightWithTelegram(flight, telegram);

            return telegram;
        }

        /// <summary>
        /// For a positive id, a telegram counts as already processed only if the list holds the
        /// same id with a LastUpdate at least as recent. For example, existing 10:00 and new 10:00
        /// is a duplicate, while new 10:05 passes. An incoming telegram with a blank Identifier
        /// never matches.
        /// </summary>
        public virtual bool CheckTelegramProcessed(Telegram telegram)
        {
            Telegram t = _telegrams.Find(_t => _t.ID == telegram.ID);
            if (telegram.ID > 0)
            {
                if (!ReferenceEquals(null, t) && telegram.LastUpdate <= t.LastUpdate)
                {
                    Utils.Log.Add("Телеграмма с ID " + telegram.ID + " уже обработана. Новая игнорирована.",
                                  LogRecordType.Event);

                    return true;
                }

                return false;
            }
            // Telegrams with a non-positive id (handed out per session, so equal ids of telegrams from
            // another session mean nothing) are matched by Identifier, type and the extra field when
            // incoming; outgoing ones count as duplicates only by an id match.
            if (telegram.Incoming)
            {
                t = null;

                if (!String.IsNullOrWhiteSpace(telegram.Identifier))
                    t = _telegrams.Find(_t => telegram.Identifier.Equals(_t.Identifier));

                // Если типы телеграмм не совпадают - значит это 2 разные телеграммы. Если они одинаковые 
                // то проверяем дополнительное поле.
                if (!ReferenceEquals(null, t))
                    if (t.Type != telegram.Type)
                        t = null;
                    else
                    {
                        // The field check keeps the match only when both extra fields are null or
                        // both are present with equal Value; one missing field means different
                        // telegrams.
                        if (ReferenceEquals(null, t.TelegramField) && !ReferenceEquals(null, telegram.TelegramField))
                            t = null;

                        if (!ReferenceEquals(null, t) && !ReferenceEquals(null, t.TelegramField) && ReferenceEquals(null, telegram.TelegramField))
                            t = null;


                        if (!ReferenceEquals(null, t) && !ReferenceEquals(null, t.TelegramField) && !ReferenceEquals(null, telegram.TelegramField))
                            if (t.TelegramField.Value != telegram.TelegramField.Value)
                                t = null;
                    }
            }

            // This path logs a Warning, whereas the positive-id path logs an Event.
            if (!ReferenceEquals(null, t))
            {
                Utils.Log.Add("Телеграмма " + telegram.Identifier + " уже обработана. Новая игнорирована", LogRecordType.Warning);
                return true;
            }

            return false;
        }

        /// <summary>
        /// With null arguments, only handling and UpdateStatus run. With arguments, an incoming,
        /// non-editing telegram whose reason is a process-state or text change is first written to
        /// the database. Then it is handled, unless its diagnostics report an error. Finally the
        /// status is refreshed and TelegramUpdated raised. Every exception is logged and swallowed.
        /// </summary>
        public virtual void UpdateTelegram(Telegram telegram, TelegramChangedEventArgs args)
        {
            bool raiseEvents = !ReferenceEquals(null, args);
            
            try
            {
                if (raiseEvents && RunSettings.Settings.DBConnect && RunSettings.Settings.DBTelegramSync && Manager.DataConnection != null)
                {
                    bool processStateChanged = args.UpdateReson == TelegramUpdatedReason.TelegramProcessStateChanged ||
                                               args.UpdateReson == TelegramUpdatedReason.TelegramTextChanged;

                    processStateChanged = processStateChanged && !telegram.IsEditing;

                    processStateChanged = processStateChanged && telegram.Incoming;

                    if (processStateChanged)
                        Manager.DataConnection.AddOrUpdateTelegram(telegram);
                }

                // An error result skips only the flight handling; the status refresh and the event
                // still follow.
                if (telegram.Diagnostics.Result != DiagnosticType.Error)
                    HandleTelegram(telegram, args);

                // The cancel check comes after the database write and HandleTelegram, so a
                // canceled text change has already been stored and handled. It only skips the
                // status refresh and the event.
                if (raiseEvents && args.UpdateReson == TelegramUpdatedReason.TelegramTextChanged && args.CancelObject.Canceled)
                    return;

                telegram.UpdateStatus();
                if (raiseEvents)
                    RaiseTelegramUpdatedEvent(telegram, args.UpdateReson);
            }
            catch (Exception ex)
            {
                Utils.Log.Add(ex);
            }
        }

        /// <summary>
        /// Only incoming, non-template, non-ignored telegrams that are not yet Processed get here.
        /// An SS priority plays the urgent sound before routing. The listed flight-plan types go to
        /// FlightManager, while the first group and any type named in neither group do nothing.
        /// </summary>
        public virtual void HandleTelegram(Telegram telegram, TelegramChangedEventArgs args)
        {
            if (!telegram.Incoming ||
                    telegram.IsTemplate ||
                    telegram.IsIgnored ||
                    telegram.ProcessState == TelegramProcessState.Processed)
                return;

            if (telegram.PriorityRank == PriorityRank.SS)
                Manager.PlaySound(SoundNotificationEventType.UrgentTelegram);

            switch (telegram.Type)
            {
                case TelegramType.CPL:
                case TelegramType.ACP:
                case TelegramType.LAM:
                case TelegramType.EST:
                case TelegramType.CDN:
                case TelegramType.PPN:
                case TelegramType.ULS:
                case TelegramType.SVR:
                case TelegramType.CPR:
                case TelegramType.Undefined:
                    break;

                case TelegramType.PLS:
                case TelegramType.DLA:
                case TelegramType.FPL:
                case TelegramType.CHG:
                case TelegramType.DEP:
                case TelegramType.ARR:
                case TelegramType.FLI:
                case TelegramType.CNL:
                case TelegramType.PLN:
                case TelegramType.PPL:
                case TelegramType.PRC:
                case TelegramType.RPL:
                case TelegramType.PLP:
                case TelegramType.PCN:
                case TelegramType.PCH:
                case TelegramType.PLR:
                case TelegramType.UTP:
                case TelegramType.CRP:
                    FlightManager.HandleFlightTelegram(telegram, args);
                    break;

            }
        }

        /// <summary>
        /// Checks run in a fixed order: null accepts, template or editing refuses, Accepted
        /// accepts, and a local change refuses. Only after these do the run-mode rules apply.
        /// </summary>
        public virtual bool CanAccept(Telegram telegram, Flight flight = null)
        {
            if (telegram == null)
                return true;

            if (telegram.IsTemplate)
                return false;

            if (telegram.IsEditing)
                return false;

            if (telegram.ProcessState == TelegramProcessState.Accepted)
                return true;

            if (telegram.LocalChange)
                return false;

            // A telegram counts as valid only with a flight whose diagnostics are Ok; a Warning
            // result, for example, is not valid.
            bool isValid = !ReferenceEquals(null, flight) && flight.Diagnostics.Result == DiagnosticType.Ok;
            // Outside OBREREN mode only the run setting decides; the flight is not checked.
            if (RunSettings.Settings.IsOBREREN == false)
            {
                return RunSettings.Settings.AutoAcceptTelegrams;
            }
            else
            {
                // In OBREREN mode, a telegram from the ZC address with a flight is refused on an
                // Error flight, otherwise the user setting decides. For other telegrams, a valid
                // flight gives the user setting when run auto-accept is on, and true when it is
                // off. Without a valid flight the result is false.
                if (telegram.Sender == Utils.Settings.ZCAddress && !ReferenceEquals(null, flight))
                {
                    bool additionalCondition = !(flight.Diagnostics.Result == DiagnosticType.Error);
                    if (!additionalCondition)
                        return false;
                    return Utils.Settings.UserSettings.AutoAcceptTelegrams;
                }
                if (RunSettings.Settings.AutoAcceptTelegrams)
                {
                    if (isValid)
                        return Utils.Settings.UserSettings.AutoAcceptTelegrams;
                }
                if (isValid)
                    return true;
            }
            return false;

        }

        /// <summary>
        /// The cutoff is midnight at the start of the previous UTC day. For example, at 14:30 on
        /// day D it is 00:00 on day D−1. Only incoming, non-template telegrams still in state None
        /// are checked. Each one received before the cutoff is marked AutoIgnored, logged, returned
        /// and queued for the database.
        /// </summary>
        public static List<Telegram> IgnoreOutdated(IEnumerable<Telegram> telegrams)
        {
            List<Telegram> ignored = new List<Telegram>();
            
            DateTime middleDate = Manager.CurrentUTCTime.Subtract(new TimeSpan(1, 0, 0, 0)).Date;
            DateTime rpldpldate = Manager.CurrentUTCTime.Subtract(new TimeSpan(1, 0, 0, 0)).Date;
            foreach (Telegram telegram in telegrams)
            {
                if (telegram.ProcessState == TelegramProcessState.None && telegram.Incoming && !telegram.IsTemplate)
                {
                    bool ignore = false;
                    string comment = "";
                    if (!ignore && Telegram.IsOperativeType(telegram.Type) && telegram.TelegramReceivingDateTime < middleDate)
                    {
                        ignore = true;
                        comment = string.Format("Телеграмма \"{0}\" c ID = {1} игнорирована как устаревшая", telegram.Type.GetEnumDescription(), telegram.ID);
                    }
                    if (!ignore && telegram.TelegramReceivingDateTime < rpldpldate)
                    {
                        ignore = true;
                        comment = string.Format("Телеграмма \"{0}\" c ID = {1} игнорирована как устаревшая", telegram.Type.GetEnumDescription(), telegram.ID);
                    }

                    if (ignore)
                    {
                        ignored.Add(telegram);
                        telegram.ProcessState = TelegramProcessState.AutoIgnored;
                        Utils.Log.Add(comment, LogRecordType.Event);
                    }
                }
            }
            // Shares this lock with the drain in IgnoreOutdatedTelegrams, so queued telegrams go
            // either into the current batch or the next one.
            lock (_ignoredOutdated)
                _ignoredOutdated.AddRange(ignored);
            return ignored;
        }

        /// <summary>
        /// Runs the outdated check over the whole list. It then drains the queue, including
        /// telegrams queued earlier by AddTelegrams, and sends the batch to the database as
        /// Ignored, while the in-memory state stays AutoIgnored.
        /// </summary>
        public virtual void IgnoreOutdatedTelegrams()
        {
            // Removing the previous task first keeps calls from AddTelegrams from piling up extra
            // timers.
            if (!ReferenceEquals(null, _ignoreOutdatedTelegramsTask))
            {
                Manager.ScheduleHandler.RemoveTask(_ignoreOutdatedTelegramsTask);
                _ignoreOutdatedTelegramsTask = null;
            }


            try
            {
                List<Telegram> telegrams;
                lock (Telegrams)
                    telegrams = Telegrams.FindAll(t => t.Incoming &&
                                                  !t.IsTemplate &&
                                                  t.ProcessState == TelegramProcessState.None);

                IgnoreOutdated(telegrams);

                telegrams = new List<Telegram>(_ignoredOutdated.Count);
                lock (_ignoredOutdated)
                {
                    telegrams.AddRange(_ignoredOutdated);
                    _ignoredOutdated.Clear();
                }

                if (telegrams.Count > 0 && RunSettings.Settings.DBConnect && RunSettings.Settings.DBTelegramSync && Manager.DataConnection != null)
                    Manager.DataConnection.ChangeTelegramProcessState(telegrams, TelegramProcessState.Ignored);
            }
            catch (Exception ex)
            {
                Utils.Log.Add(ex);
            }

            // Scheduled outside the try block, so the ten-minute cycle continues even after a
            // failed run. The time is local DateTime.Now, not Manager.CurrentUTCTime.
            Manager.ScheduleHandler.AddTask(_ignoreOutdatedTelegramsTask = new ScheduleTask(IgnoreOutdatedTelegrams, DateTime.Now.AddMinutes(10)));
        }

        /// <summary>
        /// Groups telegrams by Identifier, keeping only types in TelegramTypesToMerge. When a group
        /// has more than one member and the first one's text contains a marker word, the pieces are
        /// joined. The result is the first piece's text up to the end of its sender-info field,
        /// followed by each piece's text after its own sender-info, with marker lines removed. The
        /// group is then replaced in the list by one telegram built from that text.
        /// </summary>
        public static void MergeTelegrams(List<Telegram> telegrams)
        {

            List<Telegram> temp = new List<Telegram>();
            for (int i = 0; i < telegrams.Count; i++)
            {
                Telegram telegram = telegrams[i];
                if (!ReferenceEquals(null, telegram.Identifier))
                {
                    string id = telegram.Identifier;
                    temp.Clear();
                    // FindAll keeps list order, so temp[0] is the earliest group member, which is
                    // the current telegram itself.
                    temp = telegrams.FindAll(t => !ReferenceEquals(null, t.Identifier) && t.Identifier == id);
                    temp.RemoveAll(t => !TelegramTypesToMerge.Contains(t.Type));
                    if (temp.Count > 1)
                    {
                        string str = temp[0].Text;
                        if (BaseCommonLibrary.Utils.StringContainsWords(str, "ПРОДОЛЖЕНИЕ", "НАЧАЛО", "4АСТЬ") && TelegramTypesToMerge.Contains(temp[0].Type))
                        {
                            var senderInfo = temp[0].TelegramField[FieldType.SenderInfo, false];
                            string final = temp[0].Text.Substring(0, senderInfo.End);

                            for (int t = 0; t < temp.Count; t++)
                            {
                                Telegram telInc = temp[t];
                                senderInfo = telInc.TelegramField[FieldType.SenderInfo, false];
                                string next = telInc.Text.Substring(senderInfo.End);
                                next = BaseCommonLibrary.Utils.RemoveLineContainingWords(next, new[] { "ПРОДОЛЖЕНИЕ", "ЧАСТЬ", "4АСТЬ" }, 2, true);
                                next = BaseCommonLibrary.Utils.RemoveLineContainingWords(next, new[] { "ПРОДОЛЖЕНИЕ", "КОНЕЦ", "ОКОНЧАНИЕ", "4АСТЬ" }, 2, false);
                                // A piece whose remaining text already appears in the merged text
                                // adds nothing and is dropped from the group.
                                if (final.Contains(next))
                                {
                                    temp.RemoveAt(t);
                                    t--;
                                    continue;
                                }
                                final += next;
                            }

                            // The index is taken before removal. Since temp[0] is the earliest
                            // member, removing the group does not shift it, and the merged
                            // telegram takes its place.
                            int index = telegrams.IndexOf(temp[0]);
                            telegrams.RemoveAll(t => temp.ContainsByRE(t));
                            telegrams.Insert(index, Telegram.CreateTelegram(final, true, TelegramSource.Unknown));

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Joins two pieces after trimming, with no separator between them. The first piece's
        /// closing marker lines and the second piece's opening marker lines are removed. The range
        /// runs from the first piece's FirstPieceNumber to the second's FirstPieceNumber.
        /// </summary>
        private static Telegram MergeTelegrams(Telegram firstPiece, Telegram secondPiece, List<Telegram> telegrams)
        {
            string firstTelText = BaseCommonLibrary.Utils.RemoveLineContainingWords(firstPiece.Text, new[] { "ПРОДОЛЖЕНИЕ", "КОНЕЦ", "ОКОНЧАНИЕ" }, 1, false).Trim();
            string secondTelText = BaseCommonLibrary.Utils.RemoveLineContainingWords(secondPiece.TelegramField.Value, new[] { "ПРОДОЛЖЕНИЕ", "4АСТЬ", "ОКОНЧАНИЕ" }, 4, true).Trim();

            firstTelText += secondTelText;

            Telegram newTelegram = Telegram.CreateTelegram(firstTelText, true, TelegramSource.Unknown);
            newTelegram.Incoming = firstPiece.Incoming;
            newTelegram.FirstPieceNumber = firstPiece.FirstPieceNumber;
            newTelegram.LastPieceNumber = secondPiece.FirstPieceNumber;

            // Заменяем первую половинку телеграммы в телеграммах на последнюю телеграмму.
            int index = telegrams.IndexOf(firstPiece);

            if (index == -1)
                index = telegrams.IndexOf(secondPiece);

            if (index != -1)
                telegrams[index] = newTelegram;

            return newTelegram;
        }

        /// <summary>
        /// Looks only at telegrams sent within five minutes either way. An add of 1 looks for the
        /// following piece, any other value for the preceding one. A LastPieceNumber of 0 means a
        /// single piece, so FirstPieceNumber is used instead. For example, pieces 2–3 with add 1
        /// match a telegram whose FirstPieceNumber is 4. The first match in list order is returned,
        /// or null if none.
        /// </summary>
        private static Telegram FindNearTelegram(Telegram telegram, List<Telegram> telegrams, int add)
        {
            foreach (var t in telegrams)
                if (Math.Abs((t.TelegramSendingDateTime - telegram.TelegramSendingDateTime).TotalMinutes) <= 5)
                {
                    if (add == 1)
                    {
                        if (telegram.LastPieceNumber != 0)
                        {
                            if (t.FirstPieceNumber == telegram.LastPieceNumber + 1)
                                return t;
                        }
                        else
                        {
                            if (t.FirstPieceNumber == telegram.FirstPieceNumber + 1)
                                return t;
                        }
                    }
                    else
                    {
                        if (t.LastPieceNumber != 0)
                        {
                            if (telegram.FirstPieceNumber == t.LastPieceNumber + 1)
                                return t;
                        }
                        else
                        {
                            if (telegram.FirstPieceNumber == t.FirstPieceNumber + 1)
                                return t;
                        }
                    }
                }

            return null;
        }
        #endregion
    }
}

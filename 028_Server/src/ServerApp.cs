using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.IO;
using BaseCommonLibrary;
using ZENDALOR;
using Zentenor.Navigation;
using System.Threading;

namespace Server
{
    public abstract class ServerApp : App
    {
        #region Static Members

        /// <summary>
        /// The pending one-minute store task; null until the first AutoStoreSessionLogData run,
        /// then replaced by each run.
        /// </summary>
        static ScheduleTask _autoStoreSLDTask;
        #endregion

        public abstract void Work();

        /// <summary>
        /// Null when App.Current is not a ServerApp.
        /// </summary>
        public static ServerApp Current
        {
            get { return App.Current as ServerApp; }
        }

        #region App implementation
        protected override void InitGuides()
        {
            // Each string is the key this guide's changes are recorded under; SaveGuides checks
            // the same strings, so renaming one side stops that guide from being saved.
            // RestrictionsManager uses the singular "Restriction".
            ZENDALOR.Litera.Literas.KeyForCheckChangesInUtilsServiceDictionary = "Litera";
            ZENDALOR.TelegramTemplate.Templates.KeyForCheckChangesInUtilsServiceDictionary = "TelegramTemplate";
            ZENDALOR.AircraftType.Types.KeyForCheckChangesInUtilsServiceDictionary = "AircraftType";
            ZENDALOR.DayLightStateTimes.Times.KeyForCheckChangesInUtilsServiceDictionary = "DayLightStateTimes";
            ZENDALOR.AftnAddress.Addresses.KeyForCheckChangesInUtilsServiceDictionary = "AftnAddress";
            ZENDALOR.Company.Companies.KeyForCheckChangesInUtilsServiceDictionary = "Company";
            ZENDALOR.SpecialWord.SpecialWords.KeyForCheckChangesInUtilsServiceDictionary = "SpecialWord";
            BaseCommonLibrary.EMailContact.Contacts.KeyForCheckChangesInUtilsServiceDictionary = "EMailContact";
            ZENDALOR.MeteoGridCell.Cells.KeyForCheckChangesInUtilsServiceDictionary = "MeteoGridCell";
            ZENDALOR.Note.Notes.KeyForCheckChangesInUtilsServiceDictionary = "Note";
            ZENDALOR.RestrictionsManager.Restrictions.KeyForCheckChangesInUtilsServiceDictionary = "Restriction";
        }

        protected override void SaveGuides()
        {
            // The saves run in order with no try of their own, so an exception in one skips every
            // later save; OnShutdown catches and logs it.
            if (Utils.HasCheck("Litera"))
            {
                Litera.SaveLiteras();
            }

            if (Utils.HasCheck("TelegramTemplate"))
            {
                TelegramTemplate.SaveTemplates();
            }

            if (Utils.HasCheck("AircraftType"))
            {
                AircraftType.SaveTypes();
            }

            if (Utils.HasCheck("DayLightStateTimes"))
            {
                DayLightStateTimes.SaveTimes();
            }

            if (Utils.HasCheck("AftnAddress"))
            {
                AftnAddress.SaveAddresses();
            }

            if (Utils.HasCheck("Company"))
            {
                Company.SaveCompanies();
            }

            if (Utils.HasCheck("SpecialWord"))
            {
                SpecialWord.SaveSpecialWords();
            }

            if (Utils.HasCheck("EMailContact"))
            {
                EMailContact.SaveContacts();
            }

            if (Utils.HasCheck("MeteoGridCell"))
            {
                MeteoGridCell.SaveCells();
            }

            if (Utils.HasCheck("Note"))
            {
                Note.SaveNotes();
            }

            if (Utils.HasCheck("Restriction"))
            {
                RestrictionsManager.SaveRestrictions();
            }
        }

        protected override void InitializeRunSettings(BaseCommonLibrary.RunSettings runSettings)
        {
            if (Object.ReferenceEquals(null, runSettings))
            {
                return;
            }

            runSettings.DetermineOptions();
        }

        protected override void InitializeDBConnection()
        {
            if (!BaseCommonLibrary.RunSettings.Settings.DBConnect)
            {
                return;
            }

            // With IsGC one NHModelManager is both DataConnection and DAL_RPL; otherwise
            // DataAccessLayer_OBREREN is used and DAL_RPL keeps whatever it held.
            if (BaseCommonLibrary.RunSettings.Settings.IsGC)
            {
                NHModelManager mgr = new NHModelManager();
                Manager.DataConnection = mgr;
                Manager.DAL_RPL = mgr;
            }
            else
            {
                Manager.DataConnection = new DataAccessLayer_OBREREN();
            }

            Manager.DataConnection.Open();
        }

        protected override void InitializeDataGates()
        {
            // Any exception, such as a missing Settings folder, is logged and stops the loop,
            // leaving earlier gates in DataGates.
            try
            {
                string[] configFiles = Directory.GetFiles(Path.Combine(Utils.GetStartupPath(), "Settings"), "*.gate.xml");

                foreach (string config in configFiles)
                {
                    DataGate dataGate = this.CreateDataGate(config);
                    if (!Object.ReferenceEquals(null, dataGate))
                        Manager.DataGates.Add(dataGate);
                }

                if (BaseCommonLibrary.RunSettings.Settings.DBConnect && BaseCommonLibrary.RunSettings.Settings.DBTelegramSync)
                {
                    // Find returns null when no gate file produced a DatabaseDataGate; only then
                    // is the fallback default gate made.
                    DataGate dbDataGate = Manager.DataGates.Find(dg => dg is DatabaseDataGate);
                    if (Object.ReferenceEquals(null, dbDataGate))
                    {
                        Manager.DefaultGate = new DatabaseDataGate();
                        Manager.DefaultGate.Settings = new DataGateSettings() { ConnectionString = Utils.Settings.ConnectionString, GateType = DataGateType.Database, PollPeriod = 10, Name = "АФТН" };
                    }
                }
            }
            catch (Exception e)
            {
                Utils.Log.Add(e);
            }
        }

        protected virtual DataGate CreateDataGate(string pathToConfig)
        {
            DataGateSettings settings = StaticSerializer.DeserializeFromXml<DataGateSettings>(pathToConfig);
            DataGate dataGate = null;

            switch (settings.GateType)
            {
                case DataGateType.Directory:
                    dataGate = new DirectoryDataGate();
                    break;
                case DataGateType.Database:
                    dataGate = new DatabaseDataGate();
                    break;
                default:
                    break;
            }

            // A gate type other than Directory or Database leaves dataGate null; no gate is made.
            if (!Object.ReferenceEquals(null, dataGate))
                dataGate.Settings = settings;

            return dataGate;
        }

        public override List<StartupTasks> GetStartupTasks()
        {
            List<StartupTasks> resultTaskArrays = new List<StartupTasks>();
            List<StartupTask> guidesTasks = new List<StartupTask>();
            // Order in the list: guides, then map, then the optional last-week load.
            guidesTasks.Add(new StartupTask(new StartupTaskMethod(LoadGuides), "Справочники", "Загрузка"));
            guidesTasks.Add(new StartupTask(new StartupTaskMethod(LoadMap), "Структура воздушного пространства", "Загрузка"));
            if (BaseCommonLibrary.RunSettings.Settings.LoadLastSession)
            {
                guidesTasks.Add(new StartupTask(new StartupTaskMethod(LoadSessionsFromLastWeek), "Данные за последнюю неделю", "Загрузка"));
            }
            resultTaskArrays.Add(new StartupTasks(guidesTasks, false));

            return resultTaskArrays;
        }

        protected override void InitializeEvents()
        {
        }

        public override bool OnShutdown()
        {
            // Never set to true here, so the method returns false; every step has its own try, so
            // a failed map save still lets the session, guides and error log be saved.
            bool hasError = false;

            try
            {
                if (Manager.Map.MapChanged || Utils.HasCheck("Map"))
                {
                    Manager.SaveMap();
                }
            }
            catch (Exception err)
            {
                Utils.Log.Add("Не удалось сохранить карту", err);
            }

            if (BaseCommonLibrary.RunSettings.Settings.SaveLastSession)
            {
                try
                {
                    Manager.StoreSessionLogData(false);
                }
                catch (Exception err)
                {
                    Utils.Log.Add("Не удалось сохранить файл сессии", err);
                }
            }

            try
            {
                SaveGuides();
            }
            catch (Exception err)
            {
                Utils.Log.Add("Не удалось сохранить справочники", err);
            }

            try
            {
                Utils.SaveErrorLog();
            }
            catch (Exception err)
            {
                Utils.Log.Add("Не удалось сохранить лог ошибок", err);
            }

            return hasError;
        }
        #endregion

        public static void LoadMap(StartupTask task)
        {
            // The map loads first, then notes and restrictions, one after another on the calling
            // thread.
            Manager.LoadMap();
            Note.LoadNotes();
            RestrictionsManager.LoadRestrictions();
        }

        public static void LoadGuides(StartupTask task)
        {
            // Parallel.Invoke starts all loaders concurrently and returns only when every one has
            // finished; if some throw, their exceptions arrive together as an AggregateException.
            // No order among them is guaranteed, so none may depend on another. Notes and
            // restrictions are not here; LoadMap loads them.
            Parallel.Invoke(Litera.LoadLiteras,
                TelegramTemplate.LoadTemplates,
                AircraftType.LoadTypes,
                DayLightStateTimes.LoadTimes,
                AftnAddress.LoadAddresses,
                ZENDALOR.Company.LoadCompanies,
                ZENDALOR.SpecialWord.LoadSpecialWords,
                EMailContact.LoadContacts,
                MailManager.LoadEMailMessages,
                MeteoGridCell.LoadCells,
                Utils.LoadSettingsDictionary);
        }

        public static void LoadSessionsFromLastWeek(StartupTask task)
        {
            Manager.LoadSessionsFromLastWeek(task);
        }

        public static void ForceAutoStoreSessionLogData()
        {
            // Stores now unless a store is already due within 10 seconds. Example: a task due in
            // 45 s gives 45 > 10, so it stores at once and reschedules a minute ahead; due in 5 s,
            // or already past due with a negative difference, it does nothing. With no task yet,
            // it stores.
            if (Object.ReferenceEquals(null, _autoStoreSLDTask) || (_autoStoreSLDTask.ExecuteTime.ToLocalTime() - DateTime.Now).TotalSeconds > 10)
            {
                AutoStoreSessionLogData();
            }
        }

        private static void AutoStoreSessionLogData()
        {
            try
            {
                if (!Object.ReferenceEquals(null, _autoStoreSLDTask))
                {
                    // Removing the old task first keeps a single pending store when the method is
                    // called early.
                    Manager.ScheduleHandler.RemoveTask(_autoStoreSLDTask);
                }

                // Each run schedules a new task a minute ahead that calls this method again, so
                // once started the store repeats every minute.
                Manager.ScheduleHandler.AddTask(_autoStoreSLDTask = new ScheduleTask(AutoStoreSessionLogData, DateTime.Now.Add(TimeSpan.FromMinutes(1))));

                // Start(true) passes true as the thread argument, whereas shutdown calls
                // StoreSessionLogData(false) directly; the background thread does not keep the
                // process alive, this method does not wait for it, and exceptions inside the
                // thread are not caught by this try.
                Thread autoStoreThread = new Thread(Manager.StoreSessionLogData) { IsBackground = true, Name = "AutoStoreSessionLogData Thread" };
                autoStoreThread.Start(true);
            }
            catch (Exception Err)
            {
                Utils.Log.Add(Err);
            }
        }
    }
}

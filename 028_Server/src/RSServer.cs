using System;
using System.Collections.Generic;
using System.IO;
using BaseCommonLibrary;
using ZENDALOR;

namespace Server
{
    public class RSServer : ServerApp
    {
        /// <summary>
        /// Null when App.Current is some other App.
        /// </summary>
        public static new RSServer Current
        {
            get
            {
                return App.Current as RSServer;
            }
        }

        protected override void InitGuides()
        {
            base.InitGuides();
        }

        protected override void SaveGuides()
        {
            base.SaveGuides();
        }

        protected override void InitializeRunSettings(BaseCommonLibrary.RunSettings runSettings)
        {
            // With a null argument the session flags keep their previous values.
            if (Object.ReferenceEquals(null, runSettings))
            {
                return;
            }

            runSettings.DetermineOptions();
            // GetStartupTasks and OnShutdown read these flags through RunSettings.Settings; when
            // that is this instance, no last-week load task is added and no session log is stored
            // at shutdown.
            runSettings.LoadLastSession = false;
            runSettings.SaveLastSession = false;
        }

        protected override void InitializeDBConnection()
        {
            if (!BaseCommonLibrary.RunSettings.Settings.DBConnect)
            {
                return;
            }

            // Unlike ServerApp there is no IsGC choice; one NHModelManager is both DataConnection
            // and DAL_RPL, and it is opened only after both are assigned.
            NHModelManager mgr = new NHModelManager();
            Manager.DataConnection = mgr;
            Manager.DAL_RPL = mgr;
            Manager.DataConnection.Open();
        }

        protected override void InitializeDataGates()
        {
            // Any exception, such as a missing Settings folder, is logged and ends the method;
            // gates added before it stay in DataGates and the fallback step is skipped.
            try
            {
                string[] configFiles = Directory.GetFiles(Path.Combine(Utils.GetStartupPath(), "Settings"), "*.gate.xml");

                foreach (string config in configFiles)
                {
                    // Binds to RSServer.CreateDataGate below, which hides the ServerApp method
                    // rather than overriding it.
                    DataGate dataGate = this.CreateDataGate(config);
                    if (!Object.ReferenceEquals(null, dataGate))
                        Manager.DataGates.Add(dataGate);
                }

                if (BaseCommonLibrary.RunSettings.Settings.DBConnect && BaseCommonLibrary.RunSettings.Settings.DBTelegramSync)
                {
                    DataGate dbDataGate = Manager.DataGates.Find(dg => dg is DatabaseDataGate);
                    // Only when no gate file gave a DatabaseDataGate is a fallback put into
                    // DefaultGate, which is not added to DataGates.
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

        /// <summary>
        /// Any gate type other than Directory or Database yields null, which the caller skips.
        /// </summary>
        protected new virtual DataGate CreateDataGate(string pathToConfig)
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

            if (!Object.ReferenceEquals(null, dataGate))
                dataGate.Settings = settings;

            return dataGate;
        }

        public override List<StartupTasks> GetStartupTasks()
        {
            List<StartupTasks> resultTaskArrays = new List<StartupTasks>();
            List<StartupTask> guidesTasks = new List<StartupTask>();
            guidesTasks.Add(new StartupTask(new StartupTaskMethod(ServerApp.LoadGuides), "Справочники", "Загрузка"));
            guidesTasks.Add(new StartupTask(new StartupTaskMethod(ServerApp.LoadMap), "Структура воздушного пространства", "Загрузка"));
            // InitializeRunSettings clears this flag, so the group normally holds just the guides
            // task and then the map task.
            if (BaseCommonLibrary.RunSettings.Settings.LoadLastSession)
            {
                guidesTasks.Add(new StartupTask(new StartupTaskMethod(ServerApp.LoadSessionsFromLastWeek), "Данные за последнюю неделю", "Загрузка"));
            }
            resultTaskArrays.Add(new StartupTasks(guidesTasks, false));

            return resultTaskArrays;
        }

        protected override void InitializeEvents()
        {
        }

        public override void Work()
        {
        }

        /// <summary>
        /// hasError is never set, so this returns false and Main's result rests on its own catch.
        /// </summary>
        public override bool OnShutdown()
        {
            bool hasError = false;

            try
            {
                // A null Map throws here and is only logged, like any other failed map save.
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
    }
}

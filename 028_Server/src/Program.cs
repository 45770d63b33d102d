/*
 * Starts the server: logs the start, loads settings from the arguments, creates the App that the
 * WorkplaceType setting names, then runs its initialization, startup tasks and Work. OnShutdown
 * runs after both a normal finish and a caught exception, and on Linux the process then kills
 * itself.
 */
using System;

using BaseCommonLibrary;
using ZENDALOR;
namespace Server
{
    class Program
    {
        static void Main(string[] args)
        {
            Boolean hasError = false;

            // When this check is true the process returns before logging, loading settings or
            // shutting down.
            if (Utils.IsApplicationRunningOnMono())
            {
                Utils.WriteLineToConsole("Process already running");
                return;
            }

            Utils.Log.Add(new LogRecord { Type = LogRecordType.Event, Text = "Начало работы, пользователь " + Session.CurrentSession.UserName, Time = DateTime.UtcNow }, true);
            Utils.LoadSettings(args);

            try
            {
                String workplaceType = Utils.Settings.WorkplaceType;

                // The comparison ignores case, so "RSServer" in any casing creates the App here
                // and any other value creates nothing.
                if (String.Compare(workplaceType, "RSServer", true) == 0)
                {
                    App.Current = new RSServer();
                }

                if (Object.ReferenceEquals(null, App.Current))
                {
                    Utils.WriteLineToConsole("Данный тип сервера не известен.");
                    // Returning from inside the try skips OnShutdown and the Linux self-kill
                    // below.
                    return;
                }

                // guides, the DB connection (RunSettings DBConnect) and the data gates of Settings/*.gate.xml,
                // as the workstations' startup does (nothing else calls Initialize for a server)
                App.Current.Initialize();
                App.Current.ExecuteStartupTasks();

                ServerApp.Current.Work();

                Utils.Log.Add(new LogRecord { Type = LogRecordType.Event, Text = "Корректное завершение сервера, пользователь " + Session.CurrentSession.UserName, Time = DateTime.UtcNow }, true);
            }
            catch (Exception Err)
            {
                Utils.Log.Add(new LogRecord { Type = LogRecordType.Event, Text = "Работа завершена из-за ошибки, пользователь " + Session.CurrentSession.UserName, Time = DateTime.UtcNow }, true);
                Utils.Log.Add(Err);
                hasError = true;
            }

            // Placed after the catch so the map, guides and logs are still saved when startup or
            // Work threw.
            hasError = App.Current.OnShutdown() || hasError;

            if (BaseCommonLibrary.RunSettings.Linux)
            {
                Utils.Log.Add("Now process kills itself... Bye...");
                System.Diagnostics.Process.GetCurrentProcess().Kill();
            }
        }
    }
}

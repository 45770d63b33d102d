/*
 * Starts the desktop client. It optionally redirects console output to a log file, then loads
 * styles and settings and records the user name in the shared session. It then puts the workplace
 * chosen by the settings into App.Current, runs that workplace's startup tasks in a modal form and
 * runs the main form's message loop. At exit it asks the workplace whether to restart. On Linux
 * the process then kills itself; elsewhere it closes the log file and may restart the application.
 * CreateArm must run before anything reads App.Current.
 */
using BaseCommonLibrary;
using Authentication;
using ControlsAndWindows;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ZENDALOR.GUI
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            // перенаправление консоли в файл
            bool createLogFile = false;
            // Both flags are fixed locally. With createLogFile false, logFile stays null and the
            // close at the end is skipped by the same check.
            bool useAuthentication = false;
            // The original writer is kept so the console can be restored after the log file is
            // closed.
            TextWriter oldOut = Console.Out;
            StreamWriter logFile = null;
            if (createLogFile)
            {
                // Overwrites file.
                string path = System.IO.Path.Combine("Logs", "logOBREREN-" + DateTime.Now.ToString("yyMMdd HHmm") + ".txt");
                // The name carries the time only down to the minute, so two starts within one
                // minute write to the same file. The Logs folder must already exist, or the
                // FileStream constructor throws before anything else runs.
                FileStream ostrm = new FileStream(path, FileMode.Create);
                logFile = new StreamWriter(ostrm);
                // AutoFlush sends each write straight to the file, so lines are not lost when the
                // process is later killed without closing the writer.
                logFile.AutoFlush = true;
                Console.SetOut(logFile);
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Arm.LoadStyles();

            // When this check returns true, the user sees an "already running" message and Main
            // returns before settings are loaded or a session starts.
            if (Utils.IsApplicationRunningOnMono())
            {
                Utils.WriteLineToConsole("Process already running");
                MessageBoxWindow.Show("Программа уже запущена.", "Информация");
                return;
            }

            // Загружаем настройки из файла
            Utils.LoadSettings(args);

            // A missing or empty connection string from the settings is replaced with a fixed
            // local database default, so later code always receives a non-empty value.
            if (string.IsNullOrEmpty(Utils.Settings.ConnectionString))
            { 
                Utils.Settings.ConnectionString = "database=aftn_db;port=3306;server=127.0.0.1;User Id=user;Password=PASSWORD_PLACEHOLDER;Allow Zero Datetime=true;Convert Zero Datetime=true;Charset=utf8";
            }
            
            User user;
            if (!useAuthentication)
            {
                Session.CurrentSession.UserName = Environment.UserName;
            }
            else
            {
                user = Authentication.Authentication.Do("");
                // A null user means authentication did not succeed, so Main ends without logging a
                // start record.
                if (ReferenceEquals(null, user))
                    return;
                Session.CurrentSession.UserName = user.Name;
            }

            Utils.Log.Add(new LogRecord { Type = LogRecordType.Information, Text = "Начало работы, пользователь " + Session.CurrentSession.UserName, Time = DateTime.UtcNow });

            bool flagForRestart = false;
            try
            {
                // An unknown or empty workplace type still yields the base Arm, so App.Current is
                // set before GetStartupTasks is called.
                CreateArm(Utils.Settings.WorkplaceType);
                FillExtraTypesForUtilsSettingsDictionary();

                StartupForm compositionRoot = new StartupForm(App.Current.GetStartupTasks());
                compositionRoot.ShowDialog();
                // The main form is taken from the startup form before that form is disposed. It
                // then becomes the form whose closing ends Application.Run.
                MainForm f = compositionRoot.MainForm;
                compositionRoot.Dispose();
                System.Windows.Forms.Application.Run(f);
                
                Utils.Log.Add(new LogRecord { Type = LogRecordType.Information, Text = "Корректное завершение программы, пользователь " + Session.CurrentSession.UserName, Time = DateTime.UtcNow });
            }
            catch(Exception exc)
            {
                Utils.Log.Add(new LogRecord { Type = LogRecordType.Information, Text = "Работа завершена из-за ошибки, пользователь " + Session.CurrentSession.UserName, Time = DateTime.UtcNow });
                Utils.Log.Add(exc);
                // Any exception from setup, startup tasks or the message loop is logged and turned
                // into a restart request instead of escaping Main.
                flagForRestart = true;
            }

            // A true result from OnShutdown forces a restart. A false result keeps whatever the
            // catch block decided.
            flagForRestart = App.Current.OnShutdown() ? true : flagForRestart;

            Utils.WriteErrorsCounterDictionaryToConsole();

            if (RunSettings.Linux)
            {
                Utils.Log.Add("Now process kills itself... Bye...");
                // Killing the process ends Main here, so on Linux neither the log-file cleanup nor
                // the restart below ever runs.
                System.Diagnostics.Process.GetCurrentProcess().Kill();
            }
            else
            {
                if(createLogFile)
                {
                    logFile.Close();
                    Console.SetOut(oldOut);
                }
                if (flagForRestart)
                {
                    System.Windows.Forms.Application.Restart();
                }
            }
        }

        /// <summary>
        /// Заполняет список дополнительных типов для настроек (например для десериализации списка SerializableCHI).
        /// </summary>
        static void FillExtraTypesForUtilsSettingsDictionary()
        {
            // These types are added once per run, after the workplace is created and before the
            // startup tasks, which may read settings.
            Utils.ExtraTypesForSettingsDictionary.Add(typeof(List<SerializableCHI>));
            Utils.ExtraTypesForSettingsDictionary.Add(typeof(Size));
            Utils.ExtraTypesForSettingsDictionary.Add(typeof(System.Text.Encoding));
            Utils.ExtraTypesForSettingsDictionary.Add(typeof(SortParameters));
        }

        /// <summary>
        /// Names are matched without regard to case; an unknown, empty or null name falls through
        /// to the base Arm.
        /// </summary>
        static void CreateArm(string arm)
        {
            // The third argument makes the comparison ignore case, so a setting of "opvdtactic"
            // still selects ArmOpvdTactic. The first matching name wins.
            if (string.Compare(arm, "OBREREN", true) == 0)
                App.Current = new ArmOBREREN();
            else if (string.Compare(arm, "KP", true) == 0)
                App.Current = new ArmKP();
            else if (string.Compare(arm, "RPL", true) == 0)
                App.Current = new ArmRpl();
            else if (string.Compare(arm, "MessageProcessing", true) == 0)
                App.Current = new ArmMessageProcessing();
            else if (string.Compare(arm, "MessageProcessingServer", true) == 0)
                App.Current = new ArmMessageProcessingServer();
            else if (string.Compare(arm, "OpvdStrategic", true) == 0)
                App.Current = new ArmOpvdStrategic();
            else if (string.Compare(arm, "OpvdPretactic", true) == 0)
                App.Current = new ArmOpvdPretactic();
            else if (string.Compare(arm, "OpvdTactic", true) == 0)
                App.Current = new ArmOpvdTactic();
            else if (string.Compare(arm, "OpvdPostactic", true) == 0)
                App.Current = new ArmOpvdPostactic();
            else if (string.Compare(arm, "Navigator", true) == 0)
                App.Current = new ArmNavigator();
            else if (string.Compare(arm, "OffRoutes", true) == 0)
                App.Current = new ArmOffRoutes();
            else if (string.Compare(arm, "TelegramSimulator", true) == 0)
                App.Current = new ArmTelegramSimulator();
            else if (string.Compare(arm, "Interaction", true) == 0)
                App.Current = new ArmInteraction();
            else if (string.Compare(arm, "ARMGC", true) == 0)
                App.Current = new ArmARMGC();
            else if (string.Compare(arm, "ARMZCUC", true) == 0)
                App.Current = new ArmARMZCUC();
            else if (string.Compare(arm, "ARMRC", true) == 0)
                App.Current = new ArmARMRC();
            else if (string.Compare(arm, "ARMMDP", true) == 0)
                App.Current = new ArmARMMDP();
            else if (string.Compare(arm, "ARMADP", true) == 0)
                App.Current = new ArmARMADP();
            else
                App.Current = new Arm();
        }
    }
}

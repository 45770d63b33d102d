/*
 * Loads settings, runs the launcher window, and when the window throws, logs the exception and
 * prints its message; on every exit it then keeps only error records and saves them as timestamped
 * XML in the logs folder below the startup path.
 */
using System;
using System.IO;
using System.Windows.Forms;
using BaseCommonLibrary;

namespace Launcher
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {

            Utils.LoadSettings();
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new LauncherForm());
            }
            catch (Exception exception)
            {
                Utils.Log.Add(exception);
                Console.WriteLine(exception.Message);
            }
            finally
            {
                // This runs after both a normal close and a caught exception, so only error
                // records reach the file.
                Utils.Log.Records.RemoveAll(r => r.Type != LogRecordType.Error);
                // The logs folder is created when missing, as AdminTools does.
                Directory.CreateDirectory(Path.Combine(Utils.GetStartupPath(), Utils.Settings.PathToLogs));
                // The time format uses dots instead of colons, since Windows file names cannot
                // contain colons.
                Utils.Log.SaveToXml(Path.Combine(Path.Combine(Utils.GetStartupPath(), Utils.Settings.PathToLogs),
                                                 String.Format("ErrorLog - {0}.xml",
                                                               DateTime.Now.ToString("yyyy.MM.dd HH.mm.ss"))), false);
            }
        }
    }
}

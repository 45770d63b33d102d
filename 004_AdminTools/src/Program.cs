/*
 * Starts the admin tool: loads settings, installs the application object and data connection,
 * creates the log folder if absent, loads the map, then runs the main form and saves settings once
 * it closes.
 */
using System;
using System.Windows.Forms;
using BaseCommonLibrary;
using ControlsAndWindows;
using ZENDALOR;

namespace AdminTools {
    static class Program {
        [STAThread]
        static void Main() {
            Utils.LoadSettings( (string[])null );

            App.Current = new ArmOBREREN();
            Manager.DataConnection = new Zentenor.Navigation.DataAccessLayer_OBREREN();
            RunSettings.Settings.DetermineOptions();
            RunSettings.Settings.UseEMail = false;

            string logsPath =
                System.IO.Path.Combine( Utils.GetStartupPath(), Utils.Settings.PathToLogs );

            if ( !System.IO.Directory.Exists( logsPath ) )
                System.IO.Directory.CreateDirectory( logsPath );


            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault( false );

            Manager.LoadMap();

            var form = new AdminToolsForm();

            try {
                Application.Run( form );

                // Settings are saved only when Run returns normally; if it throws, saving is
                // skipped and the exception is added to Utils.Log instead.
                Utils.SaveSettings();
            } catch ( Exception ex ) {
                Utils.Log.Add( ex );
            }
        }
    }
}

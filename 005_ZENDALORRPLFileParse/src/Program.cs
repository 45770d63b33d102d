/*
 * Starts the Windows Forms application on an STA thread and runs the main parsing form until it
 * closes.
 */
using System;
using System.Windows.Forms;

namespace ZENDALOR.RPLFileParse
{
    static class Program
    {
        /// <summary>
        /// Главная точка входа для приложения.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmRPLFileParsing_Main());
        }
    }
}

/*
 * Starts the Windows Forms application with visual styles enabled and runs Form1 until it closes.
 */
using System;
using System.Windows.Forms;

namespace SollaVel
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
            Application.Run(new Form1());
        }
    }
}

using System;
using System.Windows.Forms;

namespace Coordinates
{
  static class Program
  {
    /// <summary> Точка входа: окно преобразования координат. </summary>
    [STAThread]
    static void Main()
    {
      Application.EnableVisualStyles();
      Application.SetCompatibleTextRenderingDefault(false);
      Application.Run(new MainForm());
    }
  }
}

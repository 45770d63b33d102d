/*
 * Generic tool strip host that builds its own control of type T through T's parameterless
 * constructor and exposes it, typed as T, through CustomControl.
 */
using System.Windows.Forms;
using System.Drawing.Design;

namespace ControlsAndWindows
{
    public class ToolStripControlHost<T> : System.Windows.Forms.ToolStripControlHost where T : Control, new()
    {
        public ToolStripControlHost()
            : base(new T())
        {
        }

        /// <summary>
        /// Размещённый контрол.
        /// </summary>
        public T CustomControl
        {
            get { return Control as T; }
        }
    }
}

/*
 * Declares a handler signature taking a tab page, target tab control, index and drag effects, plus
 * route-edit states.
 */
using System;

using System.Windows.Forms; 

namespace ControlsAndWindows
{
    public delegate void MoveTabPage(TabPage dragPage, TabControl insertToTabControl, int index, DragDropEffects effects);

    [Serializable]
    public enum RouteEditState
    {
        /// <summary>
        /// None is -1, so it sits below Begin's zero.
        /// </summary>
        None = -1,
        Begin = 0,
        AppendPoint = 1
    }
}

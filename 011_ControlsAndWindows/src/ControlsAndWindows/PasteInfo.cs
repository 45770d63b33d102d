/*
 * Pairs an insert mode with a tree node as one serializable value.
 */
using System;


namespace ControlsAndWindows
{
    [Serializable]
    public struct PasteInfo
    {
        public InsertMode Regime;
        public System.Windows.Forms.TreeNode Node;
    }
}

/*
 * Event data that carries one EditModeChangeAction, set once by the constructor and exposed
 * read-only.
 */
using System;
using System.ComponentModel;

using BaseCommonLibrary;

namespace ControlsAndWindows
{
    [Serializable]
    [TypeConverter(typeof(ExpandConverter))]  
    public class EditModeChangedArgs : EventArgs
    {
        private EditModeChangeAction _action;

        public EditModeChangedArgs(EditModeChangeAction action)
        {
            _action = action;
        }

        /// <summary>
        /// There is no setter, so every handler sees the action given to the constructor.
        /// </summary>
        public EditModeChangeAction Action
        {
            get { return _action; }
        }
    }
}

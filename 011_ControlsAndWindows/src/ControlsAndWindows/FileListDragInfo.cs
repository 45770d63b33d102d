/*
 * Holds a control and three delegates for dragging file lists: the drag action, the can-drag check
 * and the drag-effects query. All four are fixed at construction and exposed read-only, and the
 * class runs none of them itself.
 */
using System.Windows.Forms;
using System;

namespace ControlsAndWindows
{
    public class FileListDragInfo
    {
        protected Control _control;

        /// <summary>
        /// There are no setters, so a handler cannot be swapped after construction and a new
        /// instance is needed.
        /// </summary>
        protected DragFileListEventHandler _drag;
        protected CanDragFileListEventHandler _canDrag;
        protected GetDragEffects _getDragEffects;

        /// <summary>
        /// Throws a plain Exception if any argument is null, so each getter returns a non-null
        /// value.
        /// </summary>
        public FileListDragInfo(Control control, DragFileListEventHandler drag, CanDragFileListEventHandler canDrag, GetDragEffects getDragEffects)
        {
            if (null == control || null == drag || null == canDrag || null == getDragEffects)
            {
                throw(new Exception("ReferenceEquals(null, control) || ReferenceEquals(null, drag) || ReferenceEquals(null, canDrag) || ReferenceEquals(null, getDragEffects)"));
            }

            _control = control;

            _drag = drag;
            _canDrag = canDrag;
            _getDragEffects = getDragEffects;
        }

        public Control Control
        {
            get 
            {
                return(_control);
            }
        }

        public DragFileListEventHandler Drag
        {
            get
            {
                return(_drag);
            }
        }

        public CanDragFileListEventHandler CanDrag
        {
            get
            {
                return(_canDrag);
            }
        }

        public GetDragEffects GetDragEffects
        {
            get
            {
                return(_getDragEffects);
            }
        }
    }
}

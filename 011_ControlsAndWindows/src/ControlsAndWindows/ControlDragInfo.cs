/*
 * Bundles a control, a mouse callback and a radius, all fixed at construction. It also holds a
 * mouse-down flag and a start point that stay writable, so drag-handling code can record a press
 * and compare later positions against it. The class stores these values and runs no logic itself.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace ControlsAndWindows
{
    public class ControlDragInfo
    {
        protected Control          _control;
        protected MouseEventHandler _callback;

        protected bool      _mouseDown;
        protected Point     _startPoint;

        /// <summary>
        /// The value 3 is always replaced, because the only constructor assigns the required
        /// positive radius.
        /// </summary>
        protected int       _radius = 3;

        /// <summary>
        /// Throws a plain Exception when control or callback is null or radius is zero or negative,
        /// so each instance holds usable values.
        /// </summary>
        public ControlDragInfo(Control control, MouseEventHandler callback, int radius)
        {
            if (null == control || null == callback || radius <= 0)
            {
                throw(new Exception("ReferenceEquals(null, control) || ReferenceEquals(null, callback) || radius <= 0"));
            }

            _control = control;
            _callback = callback;
            _radius = radius;
        }

        public Control Control
        {
            get 
            {
                return(_control);
            }
        }

        public MouseEventHandler Callback
        {
            get
            {
                return(_callback);
            }
        }

        public int Radius
        {
            get 
            {
                return(_radius);
            }
        }

        public bool MouseDown
        {
            get
            {
                return(_mouseDown);
            }
            set
            {
                _mouseDown = value;
            }
        }

        public Point StartPoint
        {
            get
            {
                return(_startPoint);
            }

            set
            {
                _startPoint = value;
            }
        }
    }
}

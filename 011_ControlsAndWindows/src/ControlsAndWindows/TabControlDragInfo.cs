/*
 * Holds a tab control with delegates that move a tab page, decide whether it can be moved and
 * supply drag effects. Everything is set once in the constructor and exposed read-only, and the
 * class calls none of the delegates.
 */
using System.Windows.Forms;
using System;

namespace ControlsAndWindows
{
    public class TabControlDragInfo
    {
        protected TabControl _tabControl;

        /// <summary>
        /// There are no setters, so replacing a delegate needs a new instance.
        /// </summary>
        protected MoveTabPage _move;
        protected CanMoveTabPage _сanMove;
        protected GetDragEffects _getDragEffects;

        /// <summary>
        /// Throws a plain Exception when any argument is null, so each getter returns a non-null
        /// value.
        /// </summary>
        public TabControlDragInfo(TabControl tabControl, MoveTabPage move, CanMoveTabPage canMove, GetDragEffects getDragEffects)
        {
            if (null == tabControl || null == move || null == canMove || null == getDragEffects)
            {
                throw(new Exception("ReferenceEquals(null, tabControl) || ReferenceEquals(null, move) || ReferenceEquals(null, canMove) || ReferenceEquals(null, getDragEffects)"));
            }

            _tabControl = tabControl;

            _move = move;
            _сanMove = canMove;
            _getDragEffects = getDragEffects;
        }

        public TabControl TabControl
        {
            get
            {
                return(_tabControl);
            }
        }

        public MoveTabPage Move
        {
            get
            {
                return(_move);
            }
        }

        public CanMoveTabPage CanMove
        {
            get
            {
                return(_сanMove);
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

/*
 * Holds a list view with delegates that move items, decide whether an item can be dragged or
 * moved, and supply drag effects. It also keeps a SelectedRect that drag code may update. The list
 * view and the delegates are fixed at construction and read-only, and the rectangle is the only
 * state that can change.
 */
using System.Windows.Forms;
using System;
using System.Drawing;

namespace ControlsAndWindows
{
    public class ListViewDragInfo
    {
        protected ListView _listView;

        protected MoveListViewItem _move;
        protected CanMoveListViewItem _сanMove;
        protected CanDragListViewItem _canDrag;
        protected GetDragEffects _getDragEffects;

        /// <summary>
        /// Starts as the empty rectangle at the origin with zero size until a caller assigns one.
        /// </summary>
        protected Rectangle _selectedRect = new Rectangle();

        /// <summary>
        /// Takes canDrag before canMove, the reverse of the getter order, so callers must pass
        /// those two delegates in this order. Throws a plain Exception if any argument is null.
        /// </summary>
        public ListViewDragInfo(ListView listView, MoveListViewItem move, CanDragListViewItem canDrag, CanMoveListViewItem canMove, GetDragEffects getDragEffects)
        {
            if (null == listView || null == move || null == canMove || null == canDrag || null == getDragEffects)
            {
                throw(new Exception("ReferenceEquals(null, listView) || ReferenceEquals(null, move) || ReferenceEquals(null, canDrag) || ReferenceEquals(null, canMove) || ReferenceEquals(null, getDragEffects)"));
            }

            _listView = listView;

            _move = move;
            _canDrag = canDrag;
            _сanMove = canMove;
            _getDragEffects = getDragEffects;
        }

        public ListView ListView
        {
            get
            {
                return(_listView);
            }
        }

        public MoveListViewItem Move
        {
            get
            {
                return(_move);
            }
        }

        public CanMoveListViewItem CanMove
        {
            get
            {
                return(_сanMove);
            }
        }

        public CanDragListViewItem CanDrag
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

        public Rectangle SelectedRect
        {
            get
            {
                return(_selectedRect);
            }

            set
            {
                _selectedRect = value;
            }
        }
    }
}

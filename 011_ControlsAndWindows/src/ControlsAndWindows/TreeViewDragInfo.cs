/*
 * Holds a tree view with delegates that move a node, decide whether it can be moved and supply
 * drag effects. It also keeps a SelectedRect that drag code may update. Unlike ListViewDragInfo,
 * it has no can-drag delegate.
 */
using System.Drawing;
using System.Windows.Forms;
using System;

namespace ControlsAndWindows
{
    public class TreeViewDragInfo
    {
        protected TreeView _treeView;

        protected MoveTreeNode _move;
        protected CanMoveTreeNode _сanMove;
        protected GetDragEffects _getDragEffects;

        /// <summary>
        /// Starts empty at the origin with zero size until a caller assigns one.
        /// </summary>
        protected Rectangle _selectedRect = new Rectangle();

        /// <summary>
        /// Throws a plain Exception when any argument is null; afterwards the rectangle is the only
        /// state that can change.
        /// </summary>
        public TreeViewDragInfo(TreeView treeView, MoveTreeNode move, CanMoveTreeNode сanMove, GetDragEffects getDragEffects)
        {
            if (null == treeView || null == move || null == сanMove || null == getDragEffects)
            {
                throw(new Exception("ReferenceEquals(null, treeView) || ReferenceEquals(null, move) || ReferenceEquals(null, сanMove) || ReferenceEquals(null, getDragEffects)"));
            }

            _treeView = treeView;

            _move = move;
            _сanMove = сanMove;
            _getDragEffects = getDragEffects;
        }

        public TreeView TreeView
        {
            get
            {
                return(_treeView);
            }
        }

        public MoveTreeNode Move
        {
            get
            {
                return(_move);
            }
        }

        public CanMoveTreeNode CanMove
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

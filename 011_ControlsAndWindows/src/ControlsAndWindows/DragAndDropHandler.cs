/*
 * Routes mouse and drag-and-drop events of registered WinForms controls to caller-supplied
 * callbacks, keeping one static list per control kind. Plain controls fire a callback once the
 * pointer has moved a set distance with the button down; TreeViews, TabControls and ListViews
 * reorder nodes, pages or items; other controls accept file lists from the shell. Each Register
 * method stores the callbacks in an info object and attaches static handlers, and most handlers
 * look up their sender in the matching list by reference, doing nothing or setting no effect when
 * it is absent. For trees, tabs and lists, drag-over picks an effect through GetDragEffects,
 * computes a target position and lets CanMove veto it, while the drop handler repeats those checks
 * and then calls Move. These three kinds forward file drops to the file-list handlers themselves,
 * so the file-list handlers are detached while such a registration exists and reattached when it
 * is removed.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;
using BaseCommonLibrary;

namespace ControlsAndWindows
{
    /// <summary>
    /// Обработчик Drag And Drop событий для различных контролов
    /// и режимов Drag'ания
    /// </summary>
    public static class DragAndDropHandler
    {
        /// <summary>
        /// Событие которое генерируется при захвате мышью контрола
        /// </summary>
        public static event MouseEventHandler StartDrag;

        /// <summary>
        /// Вызывает событие StartDrag
        /// </summary>
        /// <param name="dragObject"></param>
        /// <param name="args"></param>
        private static void RaiseStartDragEvent(object dragObject,
            MouseEventArgs args)
        {
            // Invoking an event with no subscribers would throw NullReferenceException, hence the
            // check before raising StartDrag.
            if (!ReferenceEquals(null, StartDrag))
                StartDrag(dragObject, args);
        }

        /// <summary>
        /// Список зарегестрированных контролов.
        /// Никакие проверки типа контрола не выполняются!
        /// </summary>
        private static List<ControlDragInfo> _controls = new List<ControlDragInfo>();

        /// <summary>
        /// Регистрация контрола.
        /// </summary>
        /// <param name="control">Регистрируемый контрол</param>
        /// <param name="callback">Метод вызываемый когда контрол можно взять</param>
        public static void RegisterControl(Control control,
            MouseEventHandler callback, int radius)
        {
            // A null control is ignored silently rather than rejected, and the same holds for
            // every Register and Unregister method in this class.
            if (ReferenceEquals(null, control))
                return;

            // Lookup is by reference and FindIndex gives -1 when the control is absent, so the
            // test below comes down to index >= 0. A second registration of the same control
            // throws instead of attaching duplicate handlers.
            int index = _controls.FindIndex(c => { return (c.Control == control); });
            if (index >= 0 && index < _controls.Count)
                throw new Exception("Данный контрол уже был зарегестрирован. " +
                    "Для перерегистрации сначала воспользуйтесь методом UnregisterControl.");

            // The entry stores the callback and the minimum travel in pixels; its MouseDown flag
            // and StartPoint are the per-control state shared by the three mouse handlers below.
            _controls.Add(new ControlDragInfo(control, callback, radius));

            // The handlers are static method groups, so subtracting the same groups in
            // UnregisterControl removes exactly these subscriptions.
            control.MouseDown += OnControlMouseDown;
            control.MouseMove += OnControlMouseMove;
            control.MouseUp += OnControlMouseUp;
        }

        /// <summary>
        /// Отмена регисрации контрола
        /// </summary>
        /// <param name="control">Контрол для которого производиться операция</param>
        /// <see cref="RegisterControl"/>
        public static void UnregisterControl(Control control)
        {
            if (ReferenceEquals(null, control))
                return;

            int index = _controls.FindIndex(c => { return (c.Control == control); });
            if (index >= 0 && index < _controls.Count)
            {
                // Only a registered control has its handlers removed; for an unknown control the
                // call does nothing.
                _controls.RemoveAt(index);
                control.MouseDown -= OnControlMouseDown;
                control.MouseMove -= OnControlMouseMove;
                control.MouseUp -= OnControlMouseUp;
            }
        }


        /// <summary>
        /// Arms the drag by recording where the button went down, in client coordinates. Any mouse
        /// button arms it, since e.Button is not checked, and a second press while already armed
        /// keeps the first start point.
        /// </summary>
        private static void OnControlMouseDown(object sender, MouseEventArgs e)
        {
            Control control = sender as Control;
            int index = _controls.FindIndex(c => { return (c.Control == control); });
            if (index >= 0 && index < _controls.Count && !_controls[index].MouseDown)
            {
                _controls[index].MouseDown = true;
                _controls[index].StartPoint = new System.Drawing.Point(e.X, e.Y);
            }
        }

        /// <summary>
        /// Once armed, fires the callback the first time the pointer is at least Radius pixels, in
        /// straight-line distance, from the start point. The flag is cleared before the callback,
        /// so it fires once per press, and another press is needed to arm it again.
        /// </summary>
        private static void OnControlMouseMove(object sender, MouseEventArgs e)
        {
            Control control = sender as Control;
            int index = _controls.FindIndex(c => { return (c.Control == control); });
            if (index >= 0 && index < _controls.Count && _controls[index].MouseDown)
            {
                System.Drawing.Point now = new System.Drawing.Point(e.X, e.Y);

                // Euclidean distance. Example: start (10,10) and pointer at (13,14) give
                // sqrt(9+16) = 5, so with Radius 5 the callback fires and with Radius 6 it waits.
                double result = Math.Sqrt(Math.Pow(now.X - _controls[index].StartPoint.X, 2) +
                                          Math.Pow(now.Y - _controls[index].StartPoint.Y, 2));

                if (result >= _controls[index].Radius)
                {
                    _controls[index].MouseDown = false;
                    // The callback gets the control as sender and the move event's args, so
                    // e.Location is where the threshold was crossed, not where the button went
                    // down.
                    _controls[index].Callback(control, e);
                }
            }
        }

        /// <summary>
        /// Releasing the button before the threshold is reached disarms the drag, so a plain click
        /// never reaches the callback.
        /// </summary>
        private static void OnControlMouseUp(object sender, MouseEventArgs e)
        {
            Control control = sender as Control;
            int index = _controls.FindIndex(c => { return (c.Control == control); });
            if (index >= 0 && index < _controls.Count && _controls[index].MouseDown)
            {
                _controls[index].MouseDown = false;
            }
        }

        /// <summary>
        /// Список зарегестрированных контролов типа TreeView
        /// </summary>
        private static List<TreeViewDragInfo> _treeViews = new List<TreeViewDragInfo>();

        /// <summary>
        /// Зарегистрировать TreeView для работы с DragAndDrop событиями
        /// </summary>
        /// <param name="treeView">TreeView который будет участвовать в DragDrop событиях</param>
        /// <param name="move">метод который будет вызван при переносе вершины TreeView</param>
        /// <param name="canMove">метод, отвечающий за возможность перемещения вершины</param>
        /// <param name="getDragEffects">метод, отвечающий за определение режима Drag'ания</param>
        public static void RegisterTreeView(TreeView treeView, MoveTreeNode move,
            CanMoveTreeNode canMove, GetDragEffects getDragEffects)
        {
            if (ReferenceEquals(null, treeView))
                return;

            // Same rule as for plain controls: a tree can be registered once, and must be
            // unregistered before registering it again.
            int index = _treeViews.FindIndex(i => { return (i.TreeView == treeView); });
            if (index >= 0 && index < _treeViews.Count)
                throw new Exception("Данное дерево уже было зарегестрированно. " +
                    "Для перерегистрации сначала воспользуйтесь методом UnregisterTreeView.");

            _treeViews.Add(new TreeViewDragInfo(treeView, move, canMove, getDragEffects));

            // TreeViewDragOver and TreeViewDragDrop forward shell file drops themselves, so
            // leaving these attached would run the file callbacks twice. Removing a handler that
            // was never attached does nothing, so this works whether or not the tree was
            // registered for file drops first.
            treeView.DragOver -= FileListDragOver;
            treeView.DragDrop -= FileListDragDrop;

            // ItemDrag starts the drag with the node as data; DragLeave only erases the insertion
            // marker.
            treeView.ItemDrag += TreeViewItemDrag;
            treeView.DragOver += TreeViewDragOver;
            treeView.DragDrop += TreeViewDragDrop;
            treeView.DragLeave += TreeViewDragLeave;
        }

        /// <summary>
        /// Отменить регистрацию TreeView для работы с DragAndDrop
        /// </summary>
        /// <param name="treeView">TreeView который будет отменён</param>
        /// <see cref="RegisterTreeView"/>
        public static void UnregisterTreeView(TreeView treeView)
        {
            if (ReferenceEquals(null, treeView))
                return;

            int index = _treeViews.FindIndex(i => { return (i.TreeView == treeView); });
            if (index >= 0 && index < _treeViews.Count)
            {
                _treeViews.RemoveAt(index);
                treeView.ItemDrag -= TreeViewItemDrag;
                treeView.DragOver -= TreeViewDragOver;
                treeView.DragDrop -= TreeViewDragDrop;
                treeView.DragLeave -= TreeViewDragLeave;
                // Puts the file-list handlers back if the tree is still registered for file drops,
                // undoing the detach done at registration.
                RestoreFileListHandlers(treeView);
            }
        }

        
        /// <summary>
        /// Возвращает информацию необходимую для заполнения вершиной
        /// тем полям формы в которые выкладывают
        /// </summary>
        /// <param name="treeView">дерево в котором взяли вершину</param>
        /// <param name="x">координаты мыши</param>
        /// <param name="y">координаты мыши</param>
        /// <returns>Структура содержащая информацию куда выкладывать вершину</returns>
        private static PasteInfo GetPasteInfo(TreeView treeView, int x, int y)
        {
            // Splits the node's row into three bands by a quarter of ItemHeight: the middle band
            // means "make it the last child", the top band "insert before as a sibling" and the
            // bottom band "insert after as a sibling". Example: ItemHeight 16 gives basa 4, and
            // for a node with Bounds.Top 32 and Bottom 48, y from 36 to 44 is ChildLast, y below
            // 36 is PartnerPrevious and y above 44 is PartnerNext. With no node under the point,
            // Node stays null and callers treat that as no target.
            PasteInfo pasteInfo = new PasteInfo();
            pasteInfo.Node = treeView.GetNodeAt(x, y);
            if (ReferenceEquals(null, pasteInfo.Node))
                return pasteInfo;
            int basa = treeView.ItemHeight / 4;

            if ((y >= pasteInfo.Node.Bounds.Top + basa) && 
                (y <= pasteInfo.Node.Bounds.Bottom - basa))
            {
                pasteInfo.Regime = InsertMode.ChildLast;
            }
            else
            {
                if (y < pasteInfo.Node.Bounds.Top + basa)
                    pasteInfo.Regime = InsertMode.PartnerPrevious;
                else if (y > pasteInfo.Node.Bounds.Bottom - basa)
                    pasteInfo.Regime = InsertMode.PartnerNext;
            }
            return pasteInfo;
        }

        /// <summary>
        /// Метод определяющий режим Drag'а по умолчанию
        /// для TreeView
        /// </summary>
        public static DragDropEffects DefaultTreeViewGetDragEffects(object sender,
            DragEventArgs e)
        {
            // Bit 8 of KeyState is the Ctrl key. The result is Move unless the source allows only
            // Copy or Ctrl is held, and in those cases it is Copy.
            if ((e.AllowedEffect != DragDropEffects.Copy) &&
                ((e.KeyState & 8) != 8))
                return DragDropEffects.Move;
            return DragDropEffects.Copy;
        }

        /// <summary>
        /// Получить предыдущую вершину в дереве
        /// </summary>
        /// <param name="treeView"></param>
        /// <returns></returns>
        private static TreeNode PrevNode(TreeView treeView)
        {
            // Returns the node just above the first visible row, or null at the top of the tree;
            // selecting it makes the tree scroll up by one row.
            if (ReferenceEquals(null, treeView.TopNode))
                return null;
            return treeView.TopNode.PrevVisibleNode;
        }

        /// <summary>
        /// Получить следующую вершину в дереве
        /// </summary>
        /// <param name="treeView"></param>
        /// <returns></returns>
        private static TreeNode NextNode(TreeView treeView)
        {
            // Walks down from the first visible row until it reaches a node that is not on screen,
            // which is the row just below the viewport, or null when the tree ends; selecting that
            // node scrolls the tree down.
            TreeNode node = treeView.TopNode;

            while (!ReferenceEquals(null, node) && node.IsVisible)
            {
                node = node.NextVisibleNode;
            }
            return node;
        }

        /// <summary>
        /// Starts the drag with the dragged TreeNode as data and all effects allowed. The target
        /// handlers read the node back by the type TreeNode, and DoDragDrop returns only when the
        /// drop has ended.
        /// </summary>
        private static void TreeViewItemDrag(object sender,
            ItemDragEventArgs e)
        {
            TreeView treeView = sender as TreeView;
            treeView.DoDragDrop(e.Item, DragDropEffects.All);
        }

        /// <summary>
        /// Runs repeatedly while something is dragged over the tree. Shell file lists go to
        /// FileListDragOver, anything that is not a TreeNode is refused, and an unregistered tree
        /// refuses everything. Otherwise it erases the old marker, auto-scrolls near the edges,
        /// asks GetDragEffects and CanMove, and shows the target either as the selected node for a
        /// child drop or as a blue bar at the gap for a sibling drop.
        /// </summary>
        private static void TreeViewDragOver(object sender,
            DragEventArgs e)
        {
            if (e.Data is DataObject && (e.Data as DataObject).ContainsFileDropList())
            {
                FileListDragOver(sender, e);
                return;
            }

            if (!e.Data.GetDataPresent(typeof(TreeNode)))
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            TreeView treeView = sender as TreeView;
            TreeViewDragInfo info = _treeViews.Find(i => { return (i.TreeView == treeView); });

            if (ReferenceEquals(null, info))
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            // Drawing goes straight onto the control: the previous marker is painted over in white
            // and then forgotten, so one marker per tree is tracked between events.
            Graphics graphics = treeView.CreateGraphics();
            if (!info.SelectedRect.IsEmpty)
            {
                graphics.DrawRectangle(System.Drawing.Pens.White, info.SelectedRect);
            }

            info.SelectedRect = System.Drawing.Rectangle.Empty;

            System.Drawing.Point p = treeView.PointToClient(new System.Drawing.Point(
                                                                e.X, e.Y));
            // e.X and e.Y are screen coordinates, hence the PointToClient above. The auto-scroll
            // zones are a quarter row tall at the top and bottom of the client area: with
            // ItemHeight 16 and a client height of 200, y below 4 scrolls up and y above 196
            // scrolls down.
            if (p.Y < treeView.ItemHeight / 4)
            {
                TreeNode prev = PrevNode(treeView);
                if (!ReferenceEquals(null, prev))
                {
                    treeView.SelectedNode = prev;
                }
            }
            else if (p.Y > treeView.ClientRectangle.Height - treeView.ItemHeight / 4)
            {
                TreeNode next = NextNode(treeView);
                if (!ReferenceEquals(null, next))
                {
                    treeView.SelectedNode = next;
                }
            }

            e.Effect = info.GetDragEffects(sender, e);
            if (e.Effect == DragDropEffects.None)
                return;

            // The dragged node may belong to another TreeView; CanMove receives it with the paste
            // position and the chosen effect, and can reject the drop.
            TreeNode nodeMap = ((TreeNode)e.Data.GetData(typeof(TreeNode)));

            PasteInfo pasteInfo = DragAndDropHandler.GetPasteInfo(treeView, p.X, p.Y);

            if (ReferenceEquals(null, pasteInfo.Node) || !info.CanMove(nodeMap, pasteInfo, e.Effect))
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            // A child drop highlights the target by selecting it; a sibling drop clears the
            // selection and draws a bar instead.
            if (pasteInfo.Regime == InsertMode.ChildLast)
            {
                treeView.SelectedNode = pasteInfo.Node;
            }
            else
            {
                treeView.SelectedNode = null;

                int left = pasteInfo.Node.Bounds.Left;
                int width = pasteInfo.Node.Bounds.Right - left;
                // Bar geometry: the height is ItemHeight/2 - 6 and the bar is raised by
                // ItemHeight/4 - 2 from the row edge. Example: ItemHeight 16 gives a bar 2 pixels
                // tall that starts 2 pixels above the top or bottom edge of the target row. The
                // rectangle is stored so the next event can erase it.
                int height = treeView.ItemHeight / 2 - 6;
                int top = pasteInfo.Regime == InsertMode.PartnerPrevious ?
                    pasteInfo.Node.Bounds.Top : pasteInfo.Node.Bounds.Bottom;
                top -= treeView.ItemHeight / 4 - 2;

                info.SelectedRect = new System.Drawing.Rectangle(left, top, width, height);
                graphics.DrawRectangle(System.Drawing.Pens.Blue, info.SelectedRect);
            }
        }

        /// <summary>
        /// Drop on the tree: repeats the drag-over checks and the marker clean-up, then turns the
        /// paste position into a parent node (null for the tree's root level) and an index within
        /// that parent's collection, and passes both to the Move callback.
        /// </summary>
        private static void TreeViewDragDrop(object sender, DragEventArgs e)
        {
            if (e.Data is DataObject && (e.Data as DataObject).ContainsFileDropList())
            {
                FileListDragDrop(sender, e);
                return;
            }

            if (!e.Data.GetDataPresent(typeof(TreeNode)))
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            TreeView treeView = sender as TreeView;
            TreeViewDragInfo info = _treeViews.Find(i => { return (i.TreeView == treeView); });

            if (ReferenceEquals(null, info))
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            Graphics graphics = treeView.CreateGraphics();
            if (!info.SelectedRect.IsEmpty)
            {
                graphics.DrawRectangle(System.Drawing.Pens.White, info.SelectedRect);
            }

            info.SelectedRect = System.Drawing.Rectangle.Empty;

            // The effect is recomputed from this event's arguments, so the key state at the moment
            // of the drop decides between Move and Copy.
            e.Effect = info.GetDragEffects(sender, e);
            if (e.Effect == DragDropEffects.None)
                return;

            System.Drawing.Point p = treeView.PointToClient(new System.Drawing.Point(
                                                                e.X, e.Y));

            PasteInfo pasteInfo = DragAndDropHandler.GetPasteInfo(treeView, p.X, p.Y);
            if (ReferenceEquals(null, pasteInfo.Node))
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            TreeNode dragNode = ((TreeNode)e.Data.GetData(typeof(TreeNode)));

            if (info.CanMove(dragNode, pasteInfo, e.Effect))
            {
                // Resets the dragged node's background to the window colour before it is handed to
                // Move.
                dragNode.BackColor = System.Drawing.SystemColors.Window;

                TreeNode parent = null;
                TreeNode next = pasteInfo.Node;

                // The flags in InsertMode decide the parent. A Child mode inserts under the target
                // node, and a Partner mode inserts under the target's parent. A Partner mode on a
                // root node gets a null parent, and then the tree's root nodes are the siblings.
                if (EnumHandler.Contains<InsertMode>(InsertMode.Child, pasteInfo.Regime))
                    parent = next;
                else if (EnumHandler.Contains<InsertMode>(InsertMode.Partner, pasteInfo.Regime))
                    parent = next.Parent;
                // A null parent stands for the root collection, both when choosing the sibling
                // list here and for Move, which receives parent as null.
                TreeNodeCollection nodes = ReferenceEquals(null, parent) ? treeView.Nodes : parent.Nodes;

                int position = 0;

                // For a sibling drop, the index is the target's position in the collection, plus
                // one when inserting after it. Example: siblings A, B, C with target B give 1 for
                // PartnerPrevious and 2 for PartnerNext.
                if (EnumHandler.Contains<InsertMode>(
                        InsertMode.NextOrPrevious, pasteInfo.Regime))
                {
                    for (int i = 0; i < nodes.Count; ++i)
                    {
                        if (nodes[i] == next)
                        {
                            position = i;
                            break;
                        }
                    }

                    if (pasteInfo.Regime == InsertMode.PartnerNext)
                        ++position;

                    // When the dragged node already sits in the same parent, its removal shifts
                    // the later indexes down by one. Example: siblings A,B,C,D, drag A to after C
                    // gives position 3, and A at index 0 < 3, so the result is 2, which lands A
                    // between C and D once it has been removed.
                    if (nodes.Contains(dragNode))
                    {
                        int dragPos = 0;
                        for (int i = 0; i < nodes.Count; ++i)
                        {
                            if (nodes[i] == dragNode)
                            {
                                dragPos = i;
                                break;
                            }
                        }
                        if (dragPos < position)
                            --position;
                    }
                }
                else if (EnumHandler.Contains<InsertMode>(InsertMode.Last, pasteInfo.Regime))
                {
                    // For a last-child drop, the index is the end of the child list, one less when
                    // the dragged node is already one of those children. Example: a target with
                    // three children, one of them the dragged node, gives 2, the last slot once
                    // the node has been removed.
                    position = nodes.Count;
                    if (nodes.Contains(dragNode))
                        --position;
                }

                // The index is computed as if the node were first removed from its current place
                // whenever it shares the parent; Move gets the effect along with the position.
                info.Move(dragNode, parent, position, e.Effect);
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Called when the pointer leaves the tree without dropping: only the marker is erased, and
        /// any selection changed during drag-over stays.
        /// </summary>
        private static void TreeViewDragLeave(object sender,
            EventArgs e)
        {
            TreeView treeView = sender as TreeView;
            TreeViewDragInfo info = _treeViews.Find(i => { return (i.TreeView == treeView); });

            if (ReferenceEquals(null, info))
                return;

            Graphics graphics = treeView.CreateGraphics();
            if (!info.SelectedRect.IsEmpty)
            {
                graphics.DrawRectangle(System.Drawing.Pens.White, info.SelectedRect);
            }

            info.SelectedRect = System.Drawing.Rectangle.Empty;
        }

        /// <summary>
        /// Список зарегестрированных контролов типа TabControl
        /// </summary>
        private static List<TabControlDragInfo> _tabControls = new List<TabControlDragInfo>();

        /// <summary>
        /// Registers a TabControl so its pages can be reordered, or moved between registered tab
        /// controls, by dragging the tab headers. As with trees, the file-list handlers are
        /// detached because TabControlDragOver and TabControlDragDrop forward file drops
        /// themselves.
        /// </summary>
        public static void RegisterTabControl(TabControl tabControl, MoveTabPage move,
            CanMoveTabPage canMove, GetDragEffects getDragEffects)
        {
            if (ReferenceEquals(null, tabControl))
                return;

            int index = _tabControls.FindIndex(i => { return (i.TabControl == tabControl); });
            if (index >= 0 && index < _tabControls.Count)
                throw new Exception("Данный TabControl уже был зарегестрированн. " +
                    "Для перерегистрации сначала воспользуйтесь методом UnregisterTabControl.");

            _tabControls.Add(new TabControlDragInfo(tabControl, move, canMove, getDragEffects));

            tabControl.DragOver -= FileListDragOver;
            tabControl.DragDrop -= FileListDragDrop;

            tabControl.DragOver += TabControlDragOver;
            tabControl.DragDrop += TabControlDragDrop;
            tabControl.MouseMove += TabControlMouseMove;
            tabControl.MouseDown += TabControlMouseDown;
        }

        /// <summary>
        /// Detaches the tab handlers and, if the control is still registered for file drops,
        /// reattaches the file-list handlers.
        /// </summary>
        public static void UnregisterTabControl(TabControl tabControl)
        {
            if (ReferenceEquals(null, tabControl))
                return;

            int index = _tabControls.FindIndex(i => { return (i.TabControl == tabControl); });
            if (index >= 0 && index < _tabControls.Count)
            {
                _tabControls.RemoveAt(index);
                tabControl.DragOver -= TabControlDragOver;
                tabControl.DragDrop -= TabControlDragDrop;
                tabControl.MouseMove -= TabControlMouseMove;
                tabControl.MouseDown -= TabControlMouseDown;
                RestoreFileListHandlers(tabControl);
            }
        }

        /// <summary>
        /// Accepts a drop only over the tab strip, whose height is taken as RowCount rows of
        /// ItemSize.Height. Example: with one row of 20 pixels, any point at client y 20 or more
        /// gives None, and a point on the strip gives Move.
        /// </summary>
        public static DragDropEffects DefaultTabControlGetDragEffects(object sender, DragEventArgs e)
        {
            TabControl tabControl = (TabControl)sender;
            if (tabControl.PointToClient(new System.Drawing.Point(e.X, e.Y)).Y >=
                    tabControl.RowCount * tabControl.ItemSize.Height)
                return DragDropEffects.None;
            return DragDropEffects.Move;
        }

        /// <summary>
        /// Allows an index inside the target's current page range, except a page dropped onto its
        /// own position in its own control. Example: for a page at index 2 of a four-page control,
        /// indexes 0, 1 and 3 are allowed there, and 0 to 2 in a different control of three pages.
        /// A page with no parent gets -1 as its old position.
        /// </summary>
        public static bool DefaultCanMoveTabPage(TabPage dragPage, TabControl insertToTabControl,
            int index, DragDropEffects effects)
        {
            TabControl parent = (TabControl)dragPage.Parent;
            int oldPosition = ReferenceEquals(null, parent) ? -1 : parent.TabPages.IndexOf(dragPage);
            return ((index >= 0) && (index < insertToTabControl.TabPages.Count) &&
                    ((parent != insertToTabControl) || (index != oldPosition)));
        }

        /// <summary>
        /// Removes the page from its current control, inserts it at index in the target and selects
        /// it there. The index is read as a position after the removal, which is how
        /// GetTabPageIndex computes it.
        /// </summary>
        public static void DefaultMoveTabPage(TabPage dragPage, TabControl insertToTabControl,
            int index, DragDropEffects effects)
        {
            TabControl parent = (TabControl)dragPage.Parent;

            if (!ReferenceEquals(null, parent))
                parent.TabPages.Remove(dragPage);
            insertToTabControl.TabPages.Insert(index, dragPage);
            insertToTabControl.SelectedTab = dragPage;
        }

        /// <summary>
        /// Maps the pointer to the index the dragged page should have after the move, or -1 when
        /// the pointer is over no tab header. Over the right half of a tab the page goes after that
        /// tab, and when it comes from this control and sat before the gap, the index drops by one
        /// for its removal. Example: tabs A,B,C,D with A dragged over the right half of C: 2
        /// becomes 3, then 2, and inserting A at 2 gives B,C,A,D. The result is clamped to
        /// 0..TabCount-1.
        /// </summary>
        private static int GetTabPageIndex(object sender, DragEventArgs e)
        {
            TabPage page = (TabPage)e.Data.GetData(typeof(TabPage));
            TabControl parent = (TabControl)page.Parent;

            TabControl tabControl = (TabControl)sender;
            System.Drawing.Point point = tabControl.PointToClient(new System.Drawing.Point(e.X, e.Y));

            int tabIndex = -1;
            int pageIndex = parent.TabPages.IndexOf(page);

            for (int i = 0; i < tabControl.TabCount; ++i)
            {
                System.Drawing.Rectangle rect = tabControl.GetTabRect(i);
                if (rect.Contains(point))
                {
                    tabIndex = i;

                    if (point.X > rect.X + rect.Width / 2)
                        ++tabIndex;

                    if ((parent == tabControl) && (pageIndex < tabIndex))
                        --tabIndex;

                    tabIndex = Math.Max(0, tabIndex);
                    tabIndex = Math.Min(tabControl.TabCount - 1, tabIndex);
                    break;
                }

            }
            return tabIndex;
        }

        /// <summary>
        /// Drag over a tab control: file lists go to FileListDragOver, and data other than a
        /// TabPage, or an unregistered control, gets None. Otherwise the effect from GetDragEffects
        /// stands only if CanMove accepts the page at the index from GetTabPageIndex.
        /// </summary>
        private static void TabControlDragOver(object sender, DragEventArgs e)
        {
            if (e.Data is DataObject && (e.Data as DataObject).ContainsFileDropList())
            {
                FileListDragOver(sender, e);
                return;
            }

            if (!e.Data.GetDataPresent(typeof(TabPage)))
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            TabControl tabControl = (TabControl)sender;
            TabControlDragInfo info = _tabControls.Find(i => { return (i.TabControl == tabControl); });
            if (ReferenceEquals(null, info))
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            e.Effect = info.GetDragEffects(sender, e);

            if (e.Effect == DragDropEffects.None)
                return;

            if (!info.CanMove((TabPage)e.Data.GetData(typeof(TabPage)), tabControl,
                                GetTabPageIndex(sender, e), e.Effect))
                e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Drop: the same checks as drag-over, then Move with the same index. A rejected drop sets
        /// None, which is what DoDragDrop at the source then reports.
        /// </summary>
        private static void TabControlDragDrop(object sender, DragEventArgs e)
        {
            if (e.Data is DataObject && (e.Data as DataObject).ContainsFileDropList())
            {
                FileListDragDrop(sender, e);
                return;
            }

            if (!e.Data.GetDataPresent(typeof(TabPage)))
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            TabPage dragPage = (TabPage)e.Data.GetData(typeof(TabPage));
            TabControl tabControl = (TabControl)sender;
            TabControlDragInfo info = _tabControls.Find(i => { return (i.TabControl == tabControl); });
            if (ReferenceEquals(null, info))
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            e.Effect = info.GetDragEffects(sender, e);
            if (e.Effect == DragDropEffects.None)
                return;

            int tabIndex = GetTabPageIndex(sender, e);

            if (info.CanMove(dragPage, tabControl, tabIndex, e.Effect))
            {
                info.Move(dragPage, tabControl, tabIndex, e.Effect);
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Any move with the left button held and at least two pages starts a drag of the selected
        /// tab, with no distance threshold. TabControlMouseDown has already selected the tab under
        /// the pointer, so that is the page dragged. DoDragDrop blocks until the drop ends.
        /// </summary>
        private static void TabControlMouseMove(object sender, MouseEventArgs e)
        {
            TabControl tabControl = (TabControl)sender;

            if ((e.Button == MouseButtons.Left) && (tabControl.TabPages.Count > 1))
            {
                tabControl.DoDragDrop(tabControl.SelectedTab, DragDropEffects.All);
            }
        }

        /// <summary>
        /// Selects the tab whose header contains the press point, so the following MouseMove drags
        /// the pressed tab rather than the one shown before. A press outside every header changes
        /// nothing.
        /// </summary>
        private static void TabControlMouseDown(
            object sender, MouseEventArgs e)
        {
            TabControl tabControl = (TabControl)sender;
            for (int i = 0; i < tabControl.TabCount; ++i)
            {
                if (tabControl.GetTabRect(i).Contains(e.Location))
                {
                    tabControl.SelectedIndex = i;
                    break;
                }
            }
        }

        /// <summary>
        /// Список зарегестрированных контролов типа ListView
        /// </summary>
        private static List<ListViewDragInfo> _listViews = new List<ListViewDragInfo>(); 

        /// <summary>
        /// Registers a ListView whose selected items can be dragged as a group and dropped between
        /// the items of this or another registered ListView. CanDrag vets each selected item before
        /// a drag starts, and the file-list handlers are detached for the same reason as with trees
        /// and tab controls.
        /// </summary>
        public static void RegisterListView(ListView listView, MoveListViewItem move,
            CanDragListViewItem canDrag, CanMoveListViewItem canMove, GetDragEffects getDragEffects)
        {
            if (ReferenceEquals(null, listView))
                return;

            int index = _listViews.FindIndex(i => { return (i.ListView == listView); });
            if (index >= 0 && index < _listViews.Count)
                throw new Exception("Данный ListView уже был зарегестрированн. " +
                    "Для перерегистрации сначала воспользуйтесь методом UnregisterTabControl.");

            _listViews.Add(new ListViewDragInfo(listView, move, canDrag, canMove, getDragEffects));

            listView.DragOver -= FileListDragOver;
            listView.DragDrop -= FileListDragDrop;

            listView.ItemDrag += ListViewItemDrag;
            listView.DragOver += ListViewDragOver;
            listView.DragDrop += ListViewDragDrop;
            listView.DragLeave += ListViewDragLeave;
        }

        /// <summary>
        /// Mirrors UnregisterTreeView for ListViews, including restoring the file-list handlers.
        /// </summary>
        public static void UnregisterListView(ListView listView)
        {
            if (ReferenceEquals(null, listView))
                return;

            int index = _listViews.FindIndex(i => { return (i.ListView == listView); });
            if (index >= 0 && index < _listViews.Count)
            {
                _listViews.RemoveAt(index);
                listView.ItemDrag -= ListViewItemDrag;
                listView.DragOver -= ListViewDragOver;
                listView.DragDrop -= ListViewDragDrop;
                listView.DragLeave -= ListViewDragLeave;
                RestoreFileListHandlers(listView);
            }
        }

        /// <summary>
        /// Refuses the drop where GetListViewIndex finds no useful gap, then applies the same Ctrl
        /// rule as DefaultTreeViewGetDragEffects: Move unless only Copy is allowed or Ctrl is held.
        /// </summary>
        public static DragDropEffects DefaultListViewGetDragEffects(object sender, DragEventArgs e)
        {
            if (GetListViewIndex(sender, e) == -1)
                return DragDropEffects.None;
            if ((e.AllowedEffect != DragDropEffects.Copy) &&
                ((e.KeyState & 8) != 8))
                return DragDropEffects.Move;
            return DragDropEffects.Copy;
        }

        public static bool DefaultCanDragListViewItem(ListViewItem dragListViewItem)
        {
            return !ReferenceEquals(null, dragListViewItem);
        }

        /// <summary>
        /// The index may equal Items.Count, which means appending after the last item.
        /// </summary>
        public static bool DefaultCanMoveListViewItem(List<ListViewItem> dragListViewItems,
            ListView insertToListView, int index, DragDropEffects effects)
        {
            return ((index >= 0) && (index <= insertToListView.Items.Count));
        }

        /// <summary>
        /// Sorting by Index first keeps the dragged items in their list order while they still hold
        /// their positions. They are then all removed and inserted one after another from index, so
        /// the block stays contiguous; items from another ListView are taken out of that list too.
        /// </summary>
        public static void DefaultMoveListViewItem(List<ListViewItem> dragListViewItems,
           ListView insertToListView, int index, DragDropEffects effects)
        {
            dragListViewItems.Sort((i1, i2) => { return i1.Index.CompareTo(i2.Index); });

            foreach (ListViewItem item in dragListViewItems)
            {
                item.Remove();
            }

            foreach (ListViewItem item in dragListViewItems)
            {
                insertToListView.Items.Insert(index++, item);
            }
        }

        /// <summary>
        /// Turns the pointer into a gap index counted after the dragged items leave, or -1. It
        /// takes the item under the point and moves to the gap after it when the point is in the
        /// lower half. If that gap borders a dragged item of this same list, nothing would change
        /// and -1 is returned. Each dragged item of this list lying before the gap then lowers the
        /// index by one. Example: items 0..5 with 1 and 2 dragged over the lower half of item 4
        /// give gap 5, then 3, placing them after 4.
        /// </summary>
        private static int GetListViewIndex(object sender, DragEventArgs e)
        {
            List<ListViewItem> dragListViewItems = (List<ListViewItem>)
                                e.Data.GetData(typeof(List<ListViewItem>));

            ListView listView = (ListView)sender;

            System.Drawing.Point point = listView.PointToClient(new System.Drawing.Point(e.X, e.Y));
            ListViewItem item = listView.GetItemAt(point.X, point.Y);

            // A point on no item, such as empty space below the last one, gives -1.
            if (ReferenceEquals(null, item))
                return -1;

            int index = item.Index;
            System.Drawing.Rectangle rectangle = item.GetBounds(ItemBoundsPortion.Entire);
            if (point.Y > (rectangle.Top + rectangle.Bottom) / 2)
                ++index;

            foreach (ListViewItem listItem in dragListViewItems)
            {
                if ((listItem.ListView == listView) &&
                     ((listItem.Index == index) || ((listItem.Index + 1) == index)))
                    return -1;
            }

            foreach (ListViewItem listItem in dragListViewItems)
            {
                if ((listItem.ListView == listView) && listItem.Index <= index)
                {
                    --index;
                }
            }

            return index;
        }

        /// <summary>
        /// Collects the clicked item, even if it is unselected, plus every selected item, and stops
        /// the drag if CanDrag rejects any selected item. It then starts DoDragDrop with the list
        /// sorted by index; the data is the List&lt;ListViewItem&gt; itself, which is why the
        /// targets look it up by that type.
        /// </summary>
        private static void ListViewItemDrag(object sender, ItemDragEventArgs e)
        {
            ListView listView = sender as ListView;
            ListViewDragInfo info = _listViews.Find(i => { return (i.ListView == listView); });

            List<ListViewItem> dragListViewItems = new List<ListViewItem>(listView.SelectedItems.Count);
            if (!listView.SelectedItems.Contains((ListViewItem)e.Item))
                dragListViewItems.Add((ListViewItem)e.Item);

            bool bCan = true;
            foreach (ListViewItem item in listView.SelectedItems)
            {
                if (!info.CanDrag(item))
                {
                    bCan = false;
                    break;
                }
                if (!dragListViewItems.Contains(item))
                    dragListViewItems.Add(item);
            }
            if (bCan && dragListViewItems.Count > 0)
            {
                dragListViewItems.Sort((i1, i2) => { return i1.Index.CompareTo(i2.Index); });
                listView.DoDragDrop(dragListViewItems, DragDropEffects.All);
            }
        }

        /// <summary>
        /// Drag over a ListView: file lists go to FileListDragOver and foreign data is refused. For
        /// a dragged item list it erases the old marker, auto-scrolls, asks GetDragEffects,
        /// GetListViewIndex and CanMove, and draws a blue bar at the gap under the pointer.
        /// </summary>
        private static void ListViewDragOver(object sender, DragEventArgs e)
        {
            if (e.Data is DataObject && (e.Data as DataObject).ContainsFileDropList())
            {
                FileListDragOver(sender, e);
                return;
            }

            if (!e.Data.GetDataPresent(typeof(List<ListViewItem>)))
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            ListView listView = sender as ListView;
            ListViewDragInfo info = _listViews.Find(i => { return (i.ListView == listView); });

            if (ReferenceEquals(null, info))
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            Graphics graphics = listView.CreateGraphics();
            if (!info.SelectedRect.IsEmpty)
            {
                graphics.DrawRectangle(System.Drawing.Pens.White, info.SelectedRect);
            }
            info.SelectedRect = System.Drawing.Rectangle.Empty;

            System.Drawing.Point p = listView.PointToClient(new System.Drawing.Point(
                                                                e.X, e.Y));
            // Scroll zones: at the top, a third of a row when there is no header, otherwise a full
            // row so the zone reaches past the header; at the bottom, a third of a row. Each event
            // scrolls by at most one row.
            if (listView.Items.Count > 0 && listView.Scrollable)
            {
                if (p.Y < listView.TopItem.Bounds.Height / (listView.HeaderStyle == ColumnHeaderStyle.None ? 3 : 1))
                {
                    if (listView.TopItem.Index > 0)
                        listView.TopItem = listView.Items[listView.TopItem.Index - 1];
                }
                else if (p.Y > (listView.ClientRectangle.Height - listView.TopItem.Bounds.Height / 3))
                {
                    ListViewItem item = listView.GetItemAt(p.X, p.Y);
                    if ((!ReferenceEquals(null, item)) && item.Index < (listView.Items.Count - 1))
                        listView.EnsureVisible(item.Index + 1);
                }
            }

            e.Effect = info.GetDragEffects(sender, e);

            if (e.Effect == DragDropEffects.None)
                return;

            int index = GetListViewIndex(sender, e);
            List<ListViewItem> dragListViewItems = (List<ListViewItem>)e.Data.GetData(typeof(List<ListViewItem>));

            if (!info.CanMove(dragListViewItems, listView, index, e.Effect))
                e.Effect = DragDropEffects.None;

            // The bar follows the raw gap under the pointer, before GetListViewIndex's adjustment
            // for the dragged items; a point on no item leaves no bar.
            ListViewItem listViewItem = listView.GetItemAt(p.X, p.Y);

            if (ReferenceEquals(null, listViewItem))
                return;

            int listViewIndex = listViewItem.Index;
            System.Drawing.Rectangle rectangle = listViewItem.GetBounds(ItemBoundsPortion.Entire);
            if (p.Y > (rectangle.Top + rectangle.Bottom) / 2)
                ++listViewIndex;

            // For the gap after the last item, the bar is the bottom eighth of that item.
            // Otherwise it sits just above the item at the gap and is one eighth of its height
            // tall. Example: rows 24 pixels high give a bar 3 pixels tall.
            if (listViewIndex == listView.Items.Count)
            {
                rectangle = listView.Items[listViewIndex - 1].GetBounds(ItemBoundsPortion.Entire);
                info.SelectedRect = new System.Drawing.Rectangle(rectangle.X,
                    rectangle.Y + rectangle.Height - rectangle.Height / 8, rectangle.Width,
                    rectangle.Height / 8);
            }
            else
            {
                rectangle = listView.Items[listViewIndex].GetBounds(ItemBoundsPortion.Entire);
                info.SelectedRect = new System.Drawing.Rectangle(rectangle.X,
                    rectangle.Y - rectangle.Height / 8, rectangle.Width, rectangle.Height / 8);
            }
            graphics.DrawRectangle(System.Drawing.Pens.Blue, info.SelectedRect);
        }

        /// <summary>
        /// Drop: clears the marker, recomputes the effect and the gap index, and hands the dragged
        /// items to Move when CanMove agrees; otherwise the effect becomes None.
        /// </summary>
        private static void ListViewDragDrop(object sender, DragEventArgs e)
        {
            if (e.Data is DataObject && (e.Data as DataObject).ContainsFileDropList())
            {
                FileListDragDrop(sender, e);
                return;
            }

            if (!e.Data.GetDataPresent(typeof(List<ListViewItem>)))
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            ListView listView = sender as ListView;
            ListViewDragInfo info = _listViews.Find(i => { return (i.ListView == listView); });

            if (ReferenceEquals(null, info))
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            Graphics graphics = listView.CreateGraphics();
            if (!info.SelectedRect.IsEmpty)
            {
                graphics.DrawRectangle(System.Drawing.Pens.White, info.SelectedRect);
            }
            info.SelectedRect = System.Drawing.Rectangle.Empty;

            e.Effect = info.GetDragEffects(sender, e);

            if (e.Effect == DragDropEffects.None)
                return;

            int index = GetListViewIndex(sender, e);
            List<ListViewItem> dragListViewItems = (List<ListViewItem>)e.Data.GetData(typeof(List<ListViewItem>));

            if (info.CanMove(dragListViewItems, listView, index, e.Effect))
            {
                info.Move(dragListViewItems, listView, index, e.Effect);
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Only erases the marker when the pointer leaves without dropping.
        /// </summary>
        private static void ListViewDragLeave(object sender, EventArgs e)
        {
            ListView listView = sender as ListView;
            ListViewDragInfo info = _listViews.Find(i => { return (i.ListView == listView); });

            if (ReferenceEquals(null, info))
                return;

            Graphics graphics = listView.CreateGraphics();
            if (!info.SelectedRect.IsEmpty)
            {
                graphics.DrawRectangle(System.Drawing.Pens.White, info.SelectedRect);
            }
            info.SelectedRect = System.Drawing.Rectangle.Empty;
        }

        /// <summary>
        /// Список зарегестрированных контролов на которые можно выкладывать файлы
        /// </summary>
        private static List<FileListDragInfo> _dragFileListControls = new List<FileListDragInfo>();

        /// <summary>
        /// Зарегистрировать контрол как контрол на который можно перетащить файлы из проводника
        /// </summary>
        /// <param name="control">контрол</param>
        /// <param name="drag">совершаемое действие</param>
        /// <param name="getDragEffects">функция определяющая режим Drag'ания</param>
        public static void RegisterControlOnFileListDragDrop(Control control, DragFileListEventHandler drag,
            CanDragFileListEventHandler canDrag, GetDragEffects getDragEffects)
        {
            // Registers a control as a target for file lists dragged from the shell. The entry is
            // stored in every case, but the handlers are attached only when the control is not
            // already registered as a TreeView, ListView or TabControl, whose own handlers forward
            // file lists here. A later registration of that kind detaches them, and its
            // unregistration restores them.
            if (ReferenceEquals(null, control))
                return;

            int index = _dragFileListControls.FindIndex(i => { return (i.Control == control); });
            if (index >= 0 && index < _dragFileListControls.Count)
                throw new Exception("Данный Control уже был зарегестрированн. " +
                    "Для перерегистрации сначала воспользуйтесь методом UnregisterControlOnFileListDragDrop.");

            _dragFileListControls.Add(new FileListDragInfo(control, drag, canDrag, getDragEffects));

            if (control is TreeView)
            {
                TreeView treeView = (TreeView)control;
                if (!ReferenceEquals(null, _treeViews.Find(item => { return (item.TreeView == treeView); })))
                    return;
            }

            if (control is ListView)
            {
                ListView listView = (ListView)control;
                if (!ReferenceEquals(null, _listViews.Find(item => { return (item.ListView == listView); })))
                    return;
            }

            if (control is TabControl)
            {
                TabControl tabControl = (TabControl)control;
                if (!ReferenceEquals(null, _tabControls.Find(item => { return (item.TabControl == tabControl); })))
                    return;
            }

            control.DragOver += new DragEventHandler(FileListDragOver);
            control.DragDrop += new DragEventHandler(FileListDragDrop);
        }

        /// <summary>
        /// Removing both handlers does no harm when they were never attached, as in the tree, list
        /// and tab cases, since removing an unsubscribed delegate does nothing.
        /// </summary>
        public static void UnregisterControlOnFileListDragDrop(Control control)
        {
            if (ReferenceEquals(null, control))
                return;

            int index = _dragFileListControls.FindIndex(i => { return (i.Control == control); });
            if (index >= 0 && index < _dragFileListControls.Count)
            {
                _dragFileListControls.RemoveAt(index);
                control.DragOver -= FileListDragOver;
                control.DragDrop -= FileListDragDrop;
            }
        }

        /// <summary>
        /// Called by the Unregister methods for trees, tab controls and ListViews to reattach the
        /// file-list handlers their Register methods detached, when the control still has a
        /// file-list registration.
        /// </summary>
        private static void RestoreFileListHandlers(Control control)
        {
            if (_dragFileListControls.Exists(i => { return (i.Control == control); }))
            {
                control.DragOver += FileListDragOver;
                control.DragDrop += FileListDragDrop;
            }
        }

        /// <summary>
        /// Checks a shell file drop: the effect comes from GetDragEffects, then the dropped paths
        /// are copied from the StringCollection into a List&lt;string&gt; for CanDrag. Any failure,
        /// including data that is not a file list or an unregistered control, ends with None.
        /// </summary>
        private static void FileListDragOver(object sender, DragEventArgs e)
        {
            if (sender is Control && e.Data is DataObject &&
                (e.Data as DataObject).ContainsFileDropList())
            {
                Control control = (Control)sender;
                FileListDragInfo info = _dragFileListControls.Find(i => { return (i.Control == control); });

                if (ReferenceEquals(null, info))
                {
                    e.Effect = DragDropEffects.None;
                    return;
                }

                e.Effect = info.GetDragEffects(sender, e);

                if (e.Effect == DragDropEffects.None)
                    return;

                StringCollection dropList = (e.Data as DataObject).GetFileDropList();
                List<string> fileList = new List<string>(dropList.Count);

                foreach (string file in dropList)
                {
                    fileList.Add(file);
                }
                
                // The early return keeps the effect from GetDragEffects; falling through resets it
                // to None.
                if (info.CanDrag(fileList))
                    return;
            }
            e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Same checks as FileListDragOver; when CanDrag accepts, Drag gets the list of paths and
        /// the chosen effect stays.
        /// </summary>
        private static void FileListDragDrop(object sender, DragEventArgs e)
        {
            if (sender is Control && e.Data is DataObject && 
                (e.Data as DataObject).ContainsFileDropList())
            {
                Control control = (Control)sender;
                FileListDragInfo info = _dragFileListControls.Find(i => { return (i.Control == control); });

                if (ReferenceEquals(null, info))
                {
                    e.Effect = DragDropEffects.None;
                    return;
                }

                e.Effect = info.GetDragEffects(sender, e);

                if (e.Effect == DragDropEffects.None)
                    return;

                StringCollection dropList = (e.Data as DataObject).GetFileDropList();
                List<string> fileList = new List<string>(dropList.Count);

                foreach (string file in dropList)
                {
                    fileList.Add(file);
                }

                if (info.CanDrag(fileList))
                {
                    info.Drag(fileList);
                    return;
                }
            }
            e.Effect = DragDropEffects.None;
        }
    }
}

/*
 * Builds a tree of dockable panes: leaf panes hold content, Tab hosts show children as tab pages,
 * Split hosts show two children around a splitter, and a root host holds one child plus a list of
 * panes floated into their own windows. A pane is dragged from its split header label or its tab
 * header. RemoveFromParent detaches it first, which can collapse the host it leaves. The
 * DragEnter, DragOver and DragDrop handlers then resolve a target and offer a cross-shaped chooser
 * panel; the drop either fills a tab, wraps both panes in a new tab or split, or floats the pane
 * into a form. Shared static state includes the id registry, the suspend/resume flags and the
 * BeforeDrag/AfterDrag events that freeze every pane during a drag. Layout is saved to XML through
 * GetStructInfo and rebuilt by matching saved ids against a pool of existing panes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static BaseCommonLibrary.Utils;
using BaseCommonLibrary;

namespace ControlsAndWindows
{
    /// <summary>
    /// One class plays every role in the tree. The _type value decides which child fields apply:
    /// _childs and _childsTC for Tab, _child1, _child2 and _childsSC for Split, and _child for a
    /// root host (_isRoot).
    /// </summary>
    public class DockingUserControl : UserControl, ZENDALOR.IVisualStyle
    {
        #region Конструкторы

        /// <summary>
        /// Static field initializers run before this body, so on Linux the public flag ends up
        /// false even though its declaration says true.
        /// </summary>
        static DockingUserControl()
        {
            AllowChangeStructByDragAndDrop = !RunSettings.Linux;
        }

        /// <summary>
        /// Every new pane fills its parent, reserves a unique id in the static registry, and builds
        /// its own private chooser panel before wiring the drag events that use it.
        /// </summary>
        public DockingUserControl()
        {
            InitializeComponent();

            this.Dock = DockStyle.Fill;
            // _id is still null here, so GetId starts from the runtime type name; a second pane of
            // the same type gets the same name with " - 1" appended.
            _id = GetId();
            this.ResizeRedraw = false;

            InitializeChooseDockPanel();
            InitializeEvents();
        }

        /// <summary>
        /// Runs the parameterless constructor first, so the id and chooser panel already exist when
        /// the root link is stored.
        /// </summary>
        public DockingUserControl(DockingUserControl root)
            : this()
        {
            _root = root;
        }

        /// <summary>
        /// The control-level drag events fire on the pane under the pointer, the drop target. The
        /// static BeforeDrag/AfterDrag events are shared, so a drag started from any pane notifies
        /// every constructed pane and each one decides for itself whether to freeze.
        /// </summary>
        private void InitializeEvents()
        {
            this.GiveFeedback += this.OnDockingUserControlGiveFeedback;
            this.DragEnter += this.OnDockingUserControlDragEnter;
            this.DragOver += this.OnDockingUserControlDragOver;
            this.DragLeave += this.OnDockingUserControlDragLeave;
            this.DragDrop += this.OnDockingUserControlDragDrop;

            BeforeDrag += this.OnDockingUserControlBeforeDrag;
            AfterDrag += this.OnDockingUserControlAfterDrag;
        }

        /// <summary>
        /// The 90x90 panel holds five buttons arranged as a cross. Each button's Tag stores the
        /// DockStyle that the drop handler reads back, so the Tag values are the contract between
        /// this panel and OnDockingUserControlDragDrop.
        /// </summary>
        private void InitializeChooseDockPanel()
        {
            _chooseDockPanel = new Panel() { Size = new Size(90, 90) };
            _chooseDockPanel.Controls.AddRange(new Control[]
            {
                _topDockButton = new Button() { Location = new Point(1, 0), Tag = DockStyle.Top },
                _bottomDockButton = new Button() { Location = new Point(1, 2), Tag = DockStyle.Bottom },
                _leftDockButton = new Button() { Location = new Point(0, 1), Tag = DockStyle.Left },
                _rightDockButton = new Button() { Location = new Point(2, 1), Tag = DockStyle.Right },
                _fillDockButton = new Button() { Location = new Point(1, 1), Tag = DockStyle.Fill }
            });

            // кнопки расставляются по сетке 3x3
            foreach (Button button in _chooseDockPanel.Controls)
            {
                button.Size = new Size(26, 26);
                // The Location values set above are grid cells and are converted to pixels here:
                // cell (1,0) for Top becomes (32,2), and cell (2,1) for Right becomes (62,32).
                // Each 26-pixel button sits in a 30-pixel cell with a 2-pixel margin, and three
                // cells fill the 90-pixel panel.
                button.Location = new Point(30 * button.Location.X + 2, 30 * button.Location.Y + 2);
                button.BackColor = Color.White;
            }

            // The icons come from the shared image dictionary by file-name key; a key that is
            // absent there fails at construction of every pane.
            _topDockButton.Image = ZENDALOR.Resources.AllImages["FillUpHS.png"];
            _bottomDockButton.Image = ZENDALOR.Resources.AllImages["FillDownHS.png"];
            _leftDockButton.Image = ZENDALOR.Resources.AllImages["FillLeftHS.png"];
            _rightDockButton.Image = ZENDALOR.Resources.AllImages["FillRightHS.png"];
            _fillDockButton.Image = ZENDALOR.Resources.AllImages["InsertTabControlHS.png"];

            _topDockButton.ImageAlign = ContentAlignment.MiddleRight;
            _bottomDockButton.ImageAlign = ContentAlignment.MiddleRight;
            _leftDockButton.ImageAlign = ContentAlignment.BottomCenter;
            _rightDockButton.ImageAlign = ContentAlignment.BottomCenter;
            _fillDockButton.ImageAlign = ContentAlignment.MiddleCenter;
        }

        #endregion

        #region Перегрузки методов

        /// <summary>
        /// All window messages go through the virtual ExecuteWndProc, so derived panes can
        /// intercept messages without overriding WndProc themselves.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            ExecuteWndProc(ref m);
        }

        /// <summary>
        /// An exception thrown while the base class handles a message is logged and swallowed
        /// instead of escaping into the message loop.
        /// </summary>
        protected virtual void ExecuteWndProc(ref Message m)
        {
            try
            {
                base.WndProc(ref m);
            }
            catch (Exception ex)
            {
                Log.Add("Ошибка в DockingUserControl.WndProc", ex);
            }
        }

        #endregion

        #region Поля и свойства класса

        /// <summary>
        /// For a Tab host, entry i is the pane shown on _childsTC.TabPages[i], and RemoveChild,
        /// Replace and the tab-reorder code all rely on the two staying index-aligned. For a root
        /// host, the list instead holds the descendants currently floated on their own forms, and
        /// SetForm keeps it up to date.
        /// </summary>
        protected List<DockingUserControl> _childs = new List<DockingUserControl>();

        /// <summary>
        /// The window this pane is the top-level content of; non-null exactly when IsHostingOnForm
        /// is true.
        /// </summary>
        protected Form _form;
        protected TabControl _childsTC;
        protected SplitContainer _childsSC;

        /// <summary>
        /// The host directly above this pane in the tree. It is null for the top of a tree, for a
        /// floated pane, and for a pane detached at the start of a drag; StartDragDrop uses that
        /// null to decide whether to float the pane after the drop.
        /// </summary>
        protected DockingUserControl _ownerDockingUserControl;
        protected DockingUserControl _child;
        protected DockingUserControl _child1;
        protected DockingUserControl _child2;
        /// <summary>
        /// Never assigned in this class: None marks a leaf, while Tab and Split hosts are the
        /// derived controls built by CreateTab and CreateSplit.
        /// </summary>
        protected DockingUserControlTypes _type;
        protected string _header;
        /// <summary>
        /// The root host this pane belongs to. The drag code compares _root values to decide
        /// whether a drop crosses between trees.
        /// </summary>
        protected DockingUserControl _root;
        protected bool _isRoot;

        /// <summary>
        /// The last cursor built by CreateCursor. DragOver reapplies it on each move because the
        /// system would otherwise restore its own cursor.
        /// </summary>
        protected Cursor _cursor = Cursors.Default;
        /// <summary>
        /// _mouseDown and _startPoint hold the tab-drag state: they are set when a tab header is
        /// pressed and cleared on release or once the tab is torn off.
        /// </summary>
        protected bool _mouseDown = false;
        protected Point _startPoint;
        protected double _radius = 3;

        private bool _isFixedPanelInSplitConainer; // для изменения размера панельки привязанной к компоненте SplitContainer

        /// <summary>
        /// Both panels keep the header label in row 0 and the child pane at column 0, row 1;
        /// SetChild1 and SetChild2 look the old child up by that cell.
        /// </summary>
        protected TableLayoutPanel _childUIPanel;    // это склееная панелька из панельки-тайтла и панельки с содержимым для child1
        protected TableLayoutPanel _child2UIPanel;   // это склееная панелька из панельки-тайтла и панельки с содержимым для child2

        protected Label _label1;    // заголовки контролов для создания перемещения
        protected Label _label2;    // заголовки контролов для создания перемещения

        // панелька, выбора позиции на которую перемещаем элемент
        protected Panel _chooseDockPanel;

        protected Button _topDockButton;
        protected Button _bottomDockButton;
        protected Button _leftDockButton;
        protected Button _rightDockButton;
        protected Button _fillDockButton;

        /// <summary>
        /// Non-null only while the pane is frozen, and it then covers the live content with a
        /// snapshot.
        /// </summary>
        protected PictureBox _pictureBox;  // для заморозки

        protected bool _hideOnClose = true;

        /// <summary>
        /// _useFreezing gates Freeze in the BeforeDrag handler. _copyFromScreen selects a screen
        /// grab instead of DrawToBitmap for snapshots, and only off Linux.
        /// </summary>
        protected bool _useFreezing = false;
        protected bool _copyFromScreen = false;

        #region Идентификация

        protected string _id;

        /// <summary>
        /// A process-wide registry of the ids in use. It is locked during lookup so two panes
        /// created on different threads cannot reserve the same id.
        /// </summary>
        private static readonly List<string> _ids = new List<string>();

        /// <summary>
        /// Starts from the current id, or the type name when none is set, and probes suffixes until
        /// it finds a free name, which it reserves before returning. If "Editor" and "Editor - 1"
        /// are taken, i=1 tries "Editor - 1" and i=2 then yields "Editor - 2". Each suffix is built
        /// from the base name, never from the previous candidate.
        /// </summary>
        protected virtual string GetId()
        {
            string id = !string.IsNullOrEmpty(_id) ? _id : this.GetType().ToString();
            string newId = id;

            for (int i = 1; ; i++)
            {
                lock (_ids)
                {
                    if (!_ids.Contains(newId))
                    {
                        _ids.Add(newId);
                        break;
                    }

                    newId = string.Format("{0} - {1}", id, i.ToString());
                }
            }

            return newId;
        }

        /// <summary>
        /// Releases the old id before reserving the new one, so renaming a pane to its own id keeps
        /// that id. Asking for a name already held by another pane gives a suffixed variant, so Id
        /// can differ from the value assigned.
        /// </summary>
        public virtual void SetId(string newId)
        {
            _ids.Remove(_id);

            _id = newId;
            _id = GetId();
        }

        #endregion
        
        #region Cостояние

        /// <summary>
        /// Static switches that gate the SuspendLayout/ResumeLayout pairs in SetChild, CreateTab,
        /// AddChilds and SetChild1/2. RestoreFromStructInfo and AllResumeLayout set both back to
        /// true.
        /// </summary>
        private static bool _suspend = true;
        private static bool _resume = true;

        #endregion

        #endregion

        #region Установка\получение значения связанности структуры элемнтов
        #region Свойства

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool UseFreezing
        {
            get { return _useFreezing; }
            set { _useFreezing = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DockingUserControl Root
        {
            get { return _root; }
            set { _root = value; }
        }

        /// <summary>
        /// Идентификатор
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string Id
        {
            // Assignment goes through SetId, so reading Id back after setting it can return a
            // suffixed name.
            get { return _id; }
            set { SetId(value); }
        }

        /// <summary>
        /// Родительский DockingUserControl
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public DockingUserControl OwnerDockingUserControl
        {
            get { return _ownerDockingUserControl; }
            set { _ownerDockingUserControl = value; }
        }

        /// <summary>
        /// Тип
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public DockingUserControlTypes Type
        {
            get { return _type; }
        }

        /// <summary>
        /// Заголовок данного DockingUserControl
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string Header
        {
            // An explicit header wins. Otherwise the header is built recursively from the
            // children: a Split joins both child headers and anything else joins all _childs
            // headers. A tab holding "Log" and a split of "A" and "B" yields "Log, A, B".
            get
            {
                if (!string.IsNullOrEmpty(_header))
                {
                    return _header;
                }
                else
                {
                    // For a Split host this needs both children present, since it reads
                    // _child1.Header and _child2.Header without a null check.
                    string header = string.Join(", ", _type == DockingUserControlTypes.Split ? new string[] { _child1.Header, _child2.Header } : _childs.ConvertAll<string>(
                        delegate(DockingUserControl c)
                        {
                            return c.Header;
                        }).ToArray());

                    return header;
                }
            }
            // Besides storing the text, the setter pushes the new header to wherever it is
            // displayed: the owning tab page, the owning split's label, or the caption of the form
            // this pane floats on. When the owner is a root host, none of these branches updates
            // anything.
            set
            {
                _header = value;

                // обновляем заголовки контролов, в которых может отображаться данный DockingUserControl

                if (!ReferenceEquals(null, _ownerDockingUserControl))
                {
                    if (_ownerDockingUserControl._type == DockingUserControlTypes.Tab)
                    {
                        // Looks the tab page up by containment rather than by _childs index, so it
                        // finds the page even if the two lists were reordered separately.
                        for (int i = 0; i < _ownerDockingUserControl._childsTC.TabPages.Count; i++)
                        {
                            if (_ownerDockingUserControl._childsTC.TabPages[i].Controls.Contains(this))
                            {
                                _ownerDockingUserControl._childsTC.TabPages[i].Text = this.Header;
                                break;
                            }
                        }
                    }
                    else if (_ownerDockingUserControl._type == DockingUserControlTypes.Split)
                    {
                        if (_ownerDockingUserControl._child1 == this)
                        {
                            _ownerDockingUserControl._label1.Text = this.Header;
                        }
                        else if (_ownerDockingUserControl._child2 == this)
                        {
                            _ownerDockingUserControl._label2.Text = this.Header;
                        }
                    }
                }
                else if (IsHostingOnForm)
                {
                    UpdateFormHeader(this);
                }
            }
        }

        /// <summary>
        /// Корневой ли
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool IsRoot
        {
            get { return _isRoot; }
            set { _isRoot = value; }
        }

        /// <summary>
        /// Является ли контейнером
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool IsHost
        {
            // Any non-None type counts as a host, including a root host whose _type is a host
            // type.
            get { return (_type != DockingUserControlTypes.None); }
        }

        /// <summary>
        /// Дочерний компонент
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public DockingUserControl Child
        {
            get { return _child; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public DockingUserControl Child1
        {
            get { return _child1; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public DockingUserControl Child2
        {
            get { return _child2; }
        }

        /// <summary>
        /// Дочерние компоненты
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public List<DockingUserControl> Childs
        {
            get { return _childs; }
        }

        /// <summary>
        /// Высвечен ли на форме
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool IsHostingOnForm
        {
            get { return !ReferenceEquals(null, _form); }
        }

        /// <summary>
        /// Форма, на которой высвечен данный DockingUserControl
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Form Form
        {
            get { return _form; }
            // Routing through SetForm keeps the root's list of floated panes in step with the form
            // link.
            protected set { SetForm(value); }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public TabControl ChildsTC
        {
            get
            {
                return _childsTC;
            }
            // The SelectedIndexChanged handler moves from the old tab control to the new one.
            // Assigning the same instance is a no-op, so the handler is never attached twice.
            protected set
            {
                if (!ReferenceEquals(_childsTC, value))
                {
                    if (!ReferenceEquals(null, _childsTC))
                    {
                        _childsTC.SelectedIndexChanged -= this.OnTabControlSelectedIndexChanged;
                    }

                    _childsTC = value;

                    if (!ReferenceEquals(null, _childsTC))
                    {
                        _childsTC.SelectedIndexChanged += this.OnTabControlSelectedIndexChanged;
                    }
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public SplitContainer ChildsSC
        {
            get { return _childsSC; }
            protected set
            {
                if (!ReferenceEquals(_childsSC, value))
                {
                    _childsSC = value;
                }
            }
        }

        /// <summary>
        /// Показывает является ли панель SplitContainer фиксированной в данном компоненте
        /// </summary>
        public bool IsFixedPanelInSplitConainer
        {
            get { return _isFixedPanelInSplitConainer; }
            set { _isFixedPanelInSplitConainer = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string ImageKey
        {
            get { return _imageKey; }
            // The image key is stored even when no tab page exists yet; the OwnerTabPage setter
            // copies it over once a page is attached.
            set
            {
                if (_imageKey != value)
                {
                    _imageKey = value;

                    if (!ReferenceEquals(null, _ownerTabPage))
                    {
                        _ownerTabPage.ImageKey = ImageKey;
                    }
                }
            }
        }

        protected string _imageKey;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual TabPage OwnerTabPage
        {
            get
            {
                return _ownerTabPage;
            }
            // Attaching a page copies the header and image key onto it. The shared image list is
            // assigned only when the page is already inside a TabControl, which is why AddChilds
            // adds the page to the control before setting this property.
            set
            {
                if (_ownerTabPage != value)
                {
                    _ownerTabPage = value;

                    if (!ReferenceEquals(null, _ownerTabPage))
                    {
                        _ownerTabPage.Text = Header;
                        if (_ownerTabPage.Parent is TabControl)
                        {
                            (_ownerTabPage.Parent as TabControl).ImageList = ZENDALOR.Resources.ImageList;
                        }
                        _ownerTabPage.ImageKey = ImageKey;
                    }
                }
            }
        }

        protected TabPage _ownerTabPage;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool HideOnClose
        {
            get { return _hideOnClose; }
            set { _hideOnClose = value; }
        }

        #endregion

        #region Переопределение методов объекта

        /// <summary>
        /// Falls back to the registry id when the header is null or empty, so list displays never
        /// show a blank entry.
        /// </summary>
        public override string ToString()
        {
            if (string.IsNullOrEmpty(this.Header))
            {
                return _id;
            }
            else
            {
                return this.Header;
            }
        }

        #endregion

        /// <summary>
        /// Walks from the control up through its ancestors to its root, nearest first, and sets the
        /// caption of the first one that floats on a form. For a leaf inside a split inside a
        /// floated tab holding "A" and "B", the form caption becomes "A, B".
        /// </summary>
        private static void UpdateFormHeader(DockingUserControl control)
        {
            List<DockingUserControl> parents = control.GetParents(false);

            if (parents != null)
            {
                parents.Insert(0, control);
            }

            for (int i = 0; i < parents.Count; i++)
            {
                if (parents[i].IsHostingOnForm)
                {
                    parents[i]._form.Text = parents[i].Header;
                    break;
                }
            }
        }

        #endregion

        #region Установка\получение значения перемещения элементов

        #region Фриз

        /// <summary>
        /// Every pane receives this for every drag, so it filters: only a frozen-capable leaf that
        /// is not the dragged pane and not a root host can freeze. Within the same tree it always
        /// freezes. Across trees it freezes only when some ancestor, searched past its own root,
        /// shares the dragged pane's root.
        /// </summary>
        protected void OnDockingUserControlBeforeDrag(object sender, EventArgs e)
        {
            DockingUserControl control = sender as DockingUserControl;
            if (!ReferenceEquals(null, control) && !ReferenceEquals(control, this) && _type == DockingUserControlTypes.None &&
                !_isRoot && _useFreezing)
            {
                bool needFreeze = (control._root != _root) ? !ReferenceEquals(null, GetParents(true).Find(delegate(DockingUserControl p) { return p._root == control._root; })) : true;
                if (needFreeze)
                {
                    try
                    {
                        // A snapshot failure is logged so that the drag itself still starts.
                        Freeze();
                    }
                    catch (Exception ex)
                    {
                        Log.Add(ex);
                    }
                }
            }
        }

        /// <summary>
        /// Runs on every pane after each drag, and UnFreeze does nothing for panes that were never
        /// frozen.
        /// </summary>
        protected void OnDockingUserControlAfterDrag(object sender, EventArgs e)
        {
            UnFreeze();
        }

        /// <summary>
        /// Замораживает контрол, для того чтоб не было дополнительной отрисовки
        /// самого контрола при работе Drag&Drop
        /// </summary>
        private void Freeze()
        {
            // A Bitmap cannot have a zero dimension, so a collapsed or hidden pane is left
            // unfrozen.
            if (Width == 0 || Height == 0)
            {
                return;
            }

            Bitmap bitmap = new Bitmap(Width, Height);

            // On Linux the pane is always rendered with DrawToBitmap. Elsewhere _copyFromScreen
            // chooses between rendering and grabbing the visible pixels from the screen.
            if (RunSettings.Linux)
            {
                DrawToBitmap(bitmap, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
            }
            else
            {
                if (!_copyFromScreen)
                {
                    DrawToBitmap(bitmap, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
                }
                else
                {
                    Graphics graph = Graphics.FromImage(bitmap);
                    Point locationOnScreen = PointToScreen(new Point(0, 0));
                    graph.CopyFromScreen(locationOnScreen.X, locationOnScreen.Y, 0, 0, bitmap.Size);
                }
            }

            _pictureBox = new PictureBox();
            _pictureBox.Image = bitmap;
            _pictureBox.Dock = DockStyle.Fill;

            // Добавляем панельку выбора
            this.Controls.Remove(_chooseDockPanel);
            _pictureBox.Controls.Add(_chooseDockPanel);

            // Выводим на экран с отрисованным контролом для выбора места, на которое он перетаскивается
            Controls.Add(_pictureBox);
            // Brought to the front so the snapshot hides the live child controls during the drag.
            _pictureBox.BringToFront();
        }

        /// <summary>
        /// Removes the snapshot and takes the chooser panel off it, so the next ShowChooseDockPanel
        /// can add the panel back to the pane itself.
        /// </summary>
        private void UnFreeze()
        {
            if (!ReferenceEquals(null, _pictureBox))
            {
                Controls.Remove(_pictureBox);
                _pictureBox.Controls.Remove(_chooseDockPanel);
                _pictureBox = null;
            }
        }

        #endregion

        #region Операции панельки choose

        /// <summary>
        /// The panel counts as shown only while it is a direct child of this pane, not while it
        /// sits on the freeze snapshot.
        /// </summary>
        protected bool IsChooseDockPanelVisible()
        {
            return Controls.Contains(_chooseDockPanel);
        }

        /// <summary>
        /// Убирает со сторон крестика пенельки выбора, в какую строну перетащить DockingUserControl
        /// </summary>
        protected void HideChooseDockPanel()
        {
            if (IsChooseDockPanelVisible())
            {
                Controls.Remove(_chooseDockPanel);
            }
        }

        /// <summary>
        /// Выводим в центре DockingUserControl панельку со знаками-крестик, куда (в какую сторону) его перетащить
        /// </summary>
        protected void ShowChooseDockPanel()
        {
            // Centers the panel in the client area: a 300x200 pane puts the 90x90 panel at
            // (105,55). The location is set before the background is taken, because the background
            // is cropped at that location.
            if (!IsChooseDockPanelVisible())
            {
                _chooseDockPanel.Location = new Point((ClientSize.Width - _chooseDockPanel.Width) / 2,
                (ClientSize.Height - _chooseDockPanel.Height) / 2);

                // Получаем фон панельки
                Bitmap bitmap = GetBackgroundForChooseDockPanel();
                _chooseDockPanel.BackgroundImage = bitmap;

                Controls.Add(_chooseDockPanel);
                _chooseDockPanel.BringToFront();
            }
        }

        /// <summary>
        /// Renders or screen-grabs the whole pane, then crops the square under the panel's current
        /// location. This makes the panel look see-through over the pane's content.
        /// </summary>
        private Bitmap GetBackgroundForChooseDockPanel()
        {
            Bitmap bitmap = new Bitmap(Width, Height);
            if (RunSettings.Linux)
            {
                DrawToBitmap(bitmap, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
            }
            else
            {
                if (!_copyFromScreen)
                {
                    DrawToBitmap(bitmap, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
                }
                else
                {
                    Graphics graph = Graphics.FromImage(bitmap);
                    Point locationOnScreen = PointToScreen(new Point(0, 0));
                    graph.CopyFromScreen(locationOnScreen.X, locationOnScreen.Y, 0, 0, bitmap.Size);
                }
            }

            Bitmap clipBitmap = new Bitmap(_chooseDockPanel.Width, _chooseDockPanel.Height);
            Graphics clipGraph = Graphics.FromImage(clipBitmap);
            clipGraph.DrawImage(bitmap, new Rectangle(0, 0, clipBitmap.Width, clipBitmap.Height),
            new Rectangle(_chooseDockPanel.Location.X, _chooseDockPanel.Location.Y, clipBitmap.Width, clipBitmap.Height), GraphicsUnit.Pixel);

            return clipBitmap;
        }

        #endregion

        #region Операции с DockingUserControl

        /// <summary>
        /// Удаляет из его родителя, убрав пустой бокс
        /// </summary>
        /// <param name="callFormClose">если компонент размечен на форме, он покажет, то что ли закрыть форму, на которой размечен данный DockingUserControl</param>
        public void RemoveFromParent(bool callFormClose = true)
        {
            // A top-level root with no root of its own is never detached, so the outermost host
            // stays in place.
            if (_isRoot && ReferenceEquals(null, _root)) // Если это круглый ноль, то ничего не удаляем, чтоб ничего не ломать
            {
                return;
            }

            if (!ReferenceEquals(null, _ownerDockingUserControl))
            {
                // The owner does the detaching, and that can collapse the owner: a split always
                // dissolves, and a tab dissolves when one child is left.
                _ownerDockingUserControl.RemoveChild(this);
            }
            else if (IsHostingOnForm)
            {
                _form.Controls.Remove(this);
                // The handler is removed before the form is closed, so OnFormClosing cannot call
                // back into RemoveFromParent while the detach is still in progress.
                _form.FormClosing -= this.OnFormClosing;

                // ShowDialog and ExecuteDockOutToForm call this with the default true, so a pane
                // that already floats has its old window closed and disposed when it moves on.
                if (callFormClose)
                {
                    try
                    {
                        _form.Hide();
                        _form.Close();
                        _form.Dispose();
                    }
                    catch (Exception ex)
                    {
                        Log.Add(ex);
                    }
                }

                // Clearing the form also drops this pane from its root's list of floated panes.
                SetForm(null);
            }
            else if (!ReferenceEquals(null, Parent))
            {
                Parent.Controls.Remove(this);
            }

            UpdateFormHeader(this);
        }

        /// <summary>
        /// Удаляет дочерний компонент, убирая пустой бокс из своей структуры
        /// </summary>
        /// <param name="control">удаляемый дочерний компонент</param>
        protected void RemoveChild(DockingUserControl control)
        {
            if (_type == DockingUserControlTypes.Tab)
            {
                int index = _childs.IndexOf(control);
                if (index != -1)
                {
                    // Чтоб удалить контрол
                    if (!ReferenceEquals(null, control.Parent))
                    {
                        control.Parent.Controls.Remove(control);
                    }

                    control._ownerDockingUserControl = null;
                    // The same index is removed from _childs and TabPages, which relies on the two
                    // staying aligned.
                    _childs.RemoveAt(index);
                    _childsTC.TabPages.Remove(_childsTC.TabPages[index]);

                    // The collapse happens only when the count drops to exactly one. Removing the
                    // last child of a single-tab host leaves an empty Tab host in place.
                    if (_childs.Count == 1)
                    {
                        ReplaceItselfToAnother(_childs[0]);
                    }
                }
            }
            else if (_type == DockingUserControlTypes.Split)
            {
                // A null partner means the control is not one of this split's children, and the
                // method returns without changing anything.
                DockingUserControl another = (control == _child1) ? _child2 :
                    ((control == _child2) ? _child1 : null);

                if (ReferenceEquals(null, another))
                {
                    return;
                }

                // Чтоб удалить контрол
                control._ownerDockingUserControl = null;
                control.Parent.Controls.Remove(control);

                // Чтоб удалить контрол
                another._ownerDockingUserControl = null;
                // The surviving child is detached too, because a control can have only one parent
                // and it is about to take the split's place.
                another.Parent.Controls.Remove(another);

                ReplaceItselfToAnother(another);
            }
            else if (_isRoot)
            {
                if (_child == control)
                {
                    // Чтоб удалить контрол
                    control._ownerDockingUserControl = null;
                    control.Parent.Controls.Remove(control);

                    _child = null;
                }
            }

            UpdateFormHeader(this);
        }

        #endregion

        #region Вспомогательная операция с DockingUserControl

        /// <summary>
        /// Заменяет контрол на DockingUserControl(рассматривается вариант с варантом 
        /// на форме или на пустом боксе)
        /// </summary>
        /// <param name="another">контрол, на который его заменяем</param>
        protected void ReplaceItselfToAnother(DockingUserControl another)
        {
            if (!ReferenceEquals(null, _ownerDockingUserControl))
            {
                _ownerDockingUserControl.Replace(this, another);
            }
            else // Значит заменяемый элемент при полетах получился на любой форме
            {
                another._ownerDockingUserControl = null;

                if (IsHostingOnForm)
                {
                    _form.Controls.Remove(this);
                    _form.Controls.Add(another);
                    _form.Text = another.Header;
                    another.SetForm(_form);
                    SetForm(null);
                }
                else if (!ReferenceEquals(null, Parent))
                {
                    Control parent = Parent;

                    if (parent is TableLayoutPanel)
                    {
                        TableLayoutPanel p = parent as TableLayoutPanel;
                        // The cell is read before RemoveFromParent, since GetCellPosition only
                        // reports a position for a control still in the panel; the new pane then
                        // lands in the same cell.
                        TableLayoutPanelCellPosition pos = p.GetCellPosition(this);
                        RemoveFromParent();
                        p.Controls.Add(another, pos.Column, pos.Row);
                    }
                    else
                    {
                        RemoveFromParent();
                        parent.Controls.Add(another);
                    }
                }
            }

            UpdateFormHeader(another);
        }

        #endregion

        #region Операции со структурой DockingUserControl

        /// <summary>
        /// Метод замены одного контрола на другой
        /// </summary>
        /// <param name="oldControl">заменяемый контрол</param>
        /// <param name="newControl">контрол, на который производится замена</param>
        protected void Replace(DockingUserControl oldControl, DockingUserControl newControl)
        {
            if (_type == DockingUserControlTypes.Tab)
            {
                int i = _childs.IndexOf(oldControl);
                if (i != -1)
                {
                    _childs.RemoveAt(i);
                    _childs.Insert(i, newControl);

                    newControl._ownerDockingUserControl = this;

                    TabPage tabPage = _childsTC.TabPages[i];
                    tabPage.Controls.Remove(oldControl);
                    tabPage.Controls.Add(newControl);
                }
                else
                {
                    throw new Exception("!_childs.Contains(oldControl)");
                }
            }
            else if (_type == DockingUserControlTypes.Split)
            {
                if (_child1 == oldControl)
                {
                    SetChild1(newControl);
                }
                else if (_child2 == oldControl)
                {
                    SetChild2(newControl);
                }
                else
                {
                    throw new Exception("oldControl != _child1 && oldControl != _child2");
                }
            }
            else if (_isRoot)
            {
                if (_child == oldControl)
                {
                    SetChild(newControl);
                }
                else
                {
                    throw new Exception("oldControl != _child");
                }
            }

            UpdateFormHeader(this);
        }

        /// <summary>
        /// Устанавливает в данном DockingUserControl(корневом) один дочерний DockingUserControl
        /// </summary>
        /// <param name="newChild">DockingUserControl, которые устанавливается в данный</param>
        public void SetChild(DockingUserControl newChild)
        {
            if (!_isRoot)
            {
                throw new Exception("_isRoot == false");
            }
            if (ReferenceEquals(null, newChild))
            {
                throw new Exception("ReferenceEquals(null, newChild)");
            }

            _child = newChild;

            _child._root = this;
            _child._ownerDockingUserControl = this;

            if (_suspend)
            {
                _child.SuspendLayout();
                SuspendLayout();
            }

            Controls.Clear();
            Controls.Add(_child);

            if (_resume)
            {
                _child.ResumeLayout(false);
                ResumeLayout(false);
                PerformLayout();
            }
        }
        #endregion

        #region Вкладки

        /// <summary>
        /// Builds a Tab host from at least one pane; null or an empty list throws
        /// ArgumentException. The layout of both the host and its tab control is suspended while
        /// the pages are added and then laid out once.
        /// </summary>
        public static DockingUserControl CreateTab(List<DockingUserControl> childControls)
        {
            if (ReferenceEquals(null, childControls) || childControls.Count == 0)
            {
                throw new ArgumentException("childControls не может быть меньше 1", "childControls");
            }

            DockingUserControl control = new TabDockingUserControl(childControls);
            if (_suspend)
            {
                control.SuspendLayout();
                control.ChildsTC.SuspendLayout();
            }

            control.AddChilds(childControls);

            if (_resume)
            {
                control.ChildsTC.ResumeLayout(false);
                control.ResumeLayout(false);
                control.PerformLayout();
            }
            
            return control;
        }

        /// <summary>
        /// Добавляет новые дочерние компоненты
        /// </summary>
        /// <param name="childControls">добавляемые компоненты</param>
        public void AddChilds(List<DockingUserControl> childControls)
        {
            if (_type != DockingUserControlTypes.Tab)
            {
                throw new Exception("_type != DockingUserControlTypes.Tab");
            }

            // добавляем новые контроллы, которых еще нет
            List<DockingUserControl> addingControls = new List<DockingUserControl>();
            for (int i = 0; i < childControls.Count; i++)
            {
                if (!_childs.ContainsByRE(childControls[i]))
                {
                    addingControls.Add(childControls[i]);
                }
            }

            _childs.AddRange(addingControls);

            for (int i = 0; i < addingControls.Count; i++)
            {
                DockingUserControl control = addingControls[i];

                TabPage tabPage = new TabPage();

                if (_suspend)
                {
                    control.SuspendLayout();
                    tabPage.SuspendLayout();
                }

                // The page joins the TabControl before OwnerTabPage is set, so the setter sees a
                // TabControl parent and assigns the shared image list.
                _childsTC.TabPages.Add(tabPage);
                tabPage.Controls.Add(control);
                tabPage.Margin = tabPage.Padding = new Padding(0);

                tabPage.UseVisualStyleBackColor = true;

                tabPage.Text = control.Header;

                control._ownerDockingUserControl = this;
                control.OwnerTabPage = tabPage;

                if (_resume)
                {
                    control.ResumeLayout(false);
                    tabPage.ResumeLayout(false);
                }
            }
        }

        /// <summary>
        /// Pressing a tab header selects that tab and arms the drag state with the press point.
        /// Presses outside every header leave the state unchanged.
        /// </summary>
        protected void OnTabControlMouseDown(object sender, MouseEventArgs e)
        {
            TabControl tabControl = (TabControl)sender;
            if (!_mouseDown)
            {
                for (int i = 0; i < tabControl.TabCount; i++)
                {
                    if (tabControl.GetTabRect(i).Contains(e.Location))
                    {
                        tabControl.SelectedIndex = i;

                        _mouseDown = true;
                        _startPoint = new Point(e.X, e.Y);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Nothing happens unless a press is armed and more than one tab exists. A vertical move of
        /// more than 20 pixels tears the selected pane off into a drag. Smaller moves over a
        /// neighbouring header reorder the tabs.
        /// </summary>
        protected void OnTabControlMouseMove(object sender, MouseEventArgs e)
        {
            TabControl tabControl = (TabControl)sender;
            if (_mouseDown && tabControl.TabPages.Count > 1)
            {
                Point point = new Point(e.X, e.Y);
                if (System.Math.Abs(point.Y - _startPoint.Y) > 20)
                {
                    _mouseDown = false;
                    // тащим вкладку 
                    TabPage currentTab = tabControl.SelectedTab;
                    // Only a page whose single content is a pane can be torn off, and the drag
                    // state is already cleared so the drag starts at most once per press.
                    if (currentTab.Controls.Count == 1 && currentTab.Controls[0] is DockingUserControl)
                    {
                        DockingUserControl dockingUC = currentTab.Controls[0] as DockingUserControl;
                        if (!ReferenceEquals(null, dockingUC))
                        {
                            dockingUC.StartDragDrop();
                        }
                    }

                    return;
                }

                int nextIndex = -1;
                int currentIndex = tabControl.SelectedIndex;
                Rectangle currentTabRect = tabControl.GetTabRect(currentIndex);
                for (int i = 0; i < tabControl.TabCount; i++)
                {
                    Rectangle r = tabControl.GetTabRect(i);
                    if (r.Contains(e.Location))
                    {
                        if (i < currentIndex)
                        {
                            Point locationRectRectange = e.Location;
                            // Moving left, the swap happens only while the pointer is within the
                            // dragged tab's width of the target's left edge. With a dragged tab 80
                            // wide and a target starting at X=100, the swap happens at X=150 (less
                            // than 180) but not at X=200. This stops tabs of unequal width from
                            // swapping back and forth.
                            if (locationRectRectange.X < r.Left + currentTabRect.Width)
                            {
                                nextIndex = i;
                            }

                            break;
                        }

                        if (i > currentIndex)
                        {
                            // Moving right uses the mirror rule: the pointer must pass the dragged
                            // tab's left edge by more than the target tab's width.
                            if (e.Location.X > currentTabRect.Left + r.Width)
                            {
                                nextIndex = i;
                            }

                            break;
                        }

                        break;
                    }
                }

                if (nextIndex != -1 && nextIndex != currentIndex)
                {
                    TabPage tabTemp = tabControl.TabPages[nextIndex];
                    tabControl.TabPages.Remove(tabTemp);
                    tabControl.TabPages.Insert(currentIndex, tabTemp);
                    // The target page is taken out and reinserted at the current index, which puts
                    // the dragged page where the target was. With current 2 and target 1, the
                    // dragged page lands at index 1 and the selection becomes 2-1=1.
                    tabControl.SelectedIndex = currentIndex + ((currentIndex < nextIndex) ? 1 : -1);

                    DockingUserControl temp = _childs[nextIndex];
                    _childs.RemoveAt(nextIndex);
                    // _childs is reordered the same way as the pages, which keeps the index
                    // alignment that RemoveChild and Replace depend on.
                    _childs.Insert(currentIndex, temp);
                }
            }
        }

        protected void OnTabControlMouseUp(object sender, MouseEventArgs e)
        {
            if (_mouseDown)
            {
                _mouseDown = false;
            }
        }

        protected void OnTabControlSelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateTabPagesImages(sender as TabControl);
        }

        /// <summary>
        /// Only the selected tab shows its pane's icon; every other page's image key is cleared.
        /// Any exception, such as when no tab is selected, is logged rather than thrown out of the
        /// selection event.
        /// </summary>
        private static void UpdateTabPagesImages(TabControl tabControl)
        {
            try
            {
                DockingUserControl control = (tabControl.SelectedTab.Controls.Count > 0) ? (tabControl.SelectedTab.Controls[0] as DockingUserControl) : null;
                if (!ReferenceEquals(null, control))
                {
                    control.OwnerTabPage.ImageKey = control.ImageKey;
                }

                for (int i = 0; i < tabControl.TabPages.Count; i++)
                {
                    if (tabControl.SelectedTab != tabControl.TabPages[i])
                    {
                        control = (tabControl.TabPages[i].Controls.Count > 0) ? (tabControl.TabPages[i].Controls[0] as DockingUserControl) : null;
                        if (!ReferenceEquals(null, control))
                        {
                            control.OwnerTabPage.ImageKey = "";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Add(ex);
            }
        }

        #endregion

        #region Разделение компонента на два

        /// <summary>
        /// Создает контрол из двух переданных DockingUserControl, на экране они будут 
        /// разделены "сплиттером"
        /// </summary>
        /// <param name="child1">дочерний DockingUserControl 1</param>
        /// <param name="child2">дочерний DockingUserControl 2</param>
        /// <param name="orientation">ориентация сплиттера (вертикально или горизонтально)</param>
        /// <returns>созданный контрол из двух дочерних компонентов</returns>
        public static DockingUserControl CreateSplit(DockingUserControl child1, DockingUserControl child2, Orientation orientation)
        {
            if (ReferenceEquals(null, child1))
            {
                throw new ArgumentException("child1 не может равняться null", "child1");
            }
            if (ReferenceEquals(null, child2))
            {
                throw new ArgumentException("child2 не может равняться null", "child2");
            }

            DockingUserControl control = new SplitDockingUserControl(child1, child2, orientation);

            child1._ownerDockingUserControl = control;
            child2._ownerDockingUserControl = control;

            return control;
        }

        /// <summary>
        /// Устанавливает первый дочерний компонент
        /// </summary>
        /// <param name="newChild1">новый дочерний компонент</param>
        protected void SetChild1(DockingUserControl newChild1)
        {
            if (ReferenceEquals(null, newChild1))
            {
                throw new Exception("ReferenceEquals(null, newChild1)");
            }

            _child1 = newChild1;

            _child1._root = _root;
            _child1._ownerDockingUserControl = this;

            if (_suspend)
            {
                _child1.SuspendLayout();
                _childUIPanel.SuspendLayout();
            }

            Control oldChild = _childUIPanel.GetControlFromPosition(0, 1);
            if (!ReferenceEquals(null, oldChild))
            {
                _childUIPanel.Controls.Remove(oldChild);
            }

            // Only leaf children get the draggable title label; a host child shows its own headers
            // inside.
            _label1.Visible = _child1._type == DockingUserControlTypes.None;
            _label1.Text = _child1.Header;

            _childUIPanel.Controls.Add(_child1, 0, 1);

            SetFixedPanel();

            if (_resume)
            {
                _childUIPanel.ResumeLayout(false);
                _child1.ResumeLayout(false);
            }
        }

        /// <summary>
        /// Устанавливает второй дочерний компонент
        /// </summary>
        /// <param name="newChild2">новый дочерний компонент</param>
        protected void SetChild2(DockingUserControl newChild2)
        {
            if (ReferenceEquals(null, newChild2))
            {
                throw new Exception("ReferenceEquals(null, newChild2)");
            }

            _child2 = newChild2;

            _child2._root = _root;
            _child2._ownerDockingUserControl = this;

            if (_suspend)
            {
                _child2.SuspendLayout();
                _child2UIPanel.SuspendLayout();
            }

            Control oldChild = _child2UIPanel.GetControlFromPosition(0, 1);
            if (!ReferenceEquals(null, oldChild))
            {
                _child2UIPanel.Controls.Remove(oldChild);
            }

            _label2.Visible = _child2._type == DockingUserControlTypes.None;
            _label2.Text = _child2.Header;

            _child2UIPanel.Controls.Add(_child2, 0, 1);

            SetFixedPanel();

            if (_resume)
            {
                _child2UIPanel.ResumeLayout(false);
                _child2.ResumeLayout(false);
            }
        }

        /// <summary>
        /// A panel is fixed only when exactly one child asks for it. Both or neither leave
        /// FixedPanel.None, so the splitter keeps its proportions on resize. If only child2 asks,
        /// Panel2 keeps its size while the container resizes.
        /// </summary>
        protected void SetFixedPanel()
        {
            bool isFixedPanelChild1 = ((!ReferenceEquals(null, _child1)) && _child1.IsFixedPanelInSplitConainer);
            bool isFixedPanelChild2 = ((!ReferenceEquals(null, _child2)) && _child2.IsFixedPanelInSplitConainer);

            if (isFixedPanelChild1 == isFixedPanelChild2)
            {
                _childsSC.FixedPanel = FixedPanel.None;
            }
            else
            {
                _childsSC.FixedPanel = (isFixedPanelChild1) ? FixedPanel.Panel1 : FixedPanel.Panel2;
            }
        }

        /// <summary>
        /// A press on either split header label drags the pane under it; a sender that is neither
        /// label is ignored.
        /// </summary>
        protected void OnLabelDrag(object sender, MouseEventArgs e)
        {
            DockingUserControl control = sender == _label1 ? _child1 :
                (sender == _label2 ? _child2 : null);

            if (!ReferenceEquals(null, control))
            {
                control.StartDragDrop();
            }
        }

        #endregion

        #region Операции с формой

        /// <summary>
        /// Floats the pane in a modeless window. ExtractByDragForm marks the window as created this
        /// way. The FormClosing subscription makes closing the window detach the pane from it.
        /// </summary>
        public virtual void DockOutToForm(Size? size = null, bool maximizeBox = true, bool minimizeBox = true,
            bool controlBox = true, FormBorderStyle borderStyle = FormBorderStyle.Sizable, IWin32Window owner = null,
            string sizeKey = null, Size? defaultSize = null, bool moveFormToCursor = true)
        {
            ExecuteDockOutToForm(size, maximizeBox, minimizeBox, controlBox, borderStyle, sizeKey, defaultSize, moveFormToCursor);
            ((DockingForm)_form).ExtractByDragForm = true;

            _form.FormClosing += this.OnFormClosing;
            if (ReferenceEquals(null, owner))
            {
                _form.Show();
            }
            else
            {
                _form.Show(owner);
            }
        }

        /// <summary>
        /// Shows the pane modally and blocks until the dialog ends. RemoveFromParent then takes the
        /// pane off the dialog and closes and disposes it before the result is returned.
        /// </summary>
        public virtual DialogResult ShowDialog(Size? size = null, bool maximizeBox = true, bool minimizeBox = true, 
            bool controlBox = true, FormBorderStyle borderStyle = FormBorderStyle.Sizable, IWin32Window owner = null,
            string sizeKey = null, Size? defaultSize = null, bool moveFormToCursor = true)
        {
            ExecuteDockOutToForm(size, maximizeBox, minimizeBox, controlBox, borderStyle, sizeKey, defaultSize, moveFormToCursor);

            DialogResult result;
            if (ReferenceEquals(null, owner))
            {
                result = _form.ShowDialog();
            }
            else
            {
                result = _form.ShowDialog(owner);
            }

            RemoveFromParent();
            
            return result;
        }

        /// <summary>
        /// Modeless like DockOutToForm, but with no FormClosing subscription. Detaching and the
        /// optional callback are left to the form through RemoveFromParentOnClose and
        /// CallbackOnClosed.
        /// </summary>
        public virtual void ShowDialogForm(System.Action callback = null, Size? size = null, bool maximizeBox = true, 
            bool minimizeBox = true, bool controlBox = true, FormBorderStyle borderStyle = FormBorderStyle.Sizable, 
            IWin32Window owner = null, string sizeKey = null, Size? defaultSize = null, bool moveFormToCursor = true)
        {
            ExecuteDockOutToForm(size, maximizeBox, minimizeBox, controlBox, borderStyle, sizeKey, defaultSize, moveFormToCursor);
            ((DockingForm)_form).CallbackOnClosed = callback;
            ((DockingForm)_form).RemoveFromParentOnClose = true;

            if (ReferenceEquals(null, owner))
            {
                _form.Show();
            }
            else
            {
                _form.Show(owner);
            }
        }

        /// <summary>
        /// Builds the hosting form and moves the pane onto it. A size saved under sizeKey takes
        /// priority over the size argument. When no usable size results, the pane's own size is
        /// used and treated as client size.
        /// </summary>
        protected void ExecuteDockOutToForm(Size? size, bool maximizeBox, bool minimizeBox,
            bool controlBox, FormBorderStyle borderStyle, string sizeKey = null, Size? defaultSize = null, bool moveFormToCursor = true)
        {
            if (!string.IsNullOrEmpty(sizeKey))
            {
                size = Utils.GetSizeFromSettingsDictionary(sizeKey, defaultSize);
            }

            // A Size with zero width and height counts as empty just like null, so passing
            // Size.Empty means "use the pane's current size".
            bool isEmptySize = !size.HasValue || size.Value.IsEmpty;
            if (isEmptySize)
            {
                size = this.Size;
            }

            // создаем и настраиваем форму
            DockingForm form = new DockingForm();
            form.Text = Header;
            form.TopMost = true;
            form.MaximizeBox = maximizeBox;
            form.MinimizeBox = minimizeBox;
            form.ControlBox = controlBox;
            form.FormBorderStyle = borderStyle;

            // получаем толщину бордюра по стилю формы
            int widthBorder = 0, heightBorder = 0;
            // The frame and caption thickness are added so that the client area, not the outer
            // window, matches the requested size. For Sizable with a frame border of 4 and a
            // caption of 23, a 300x200 pane gives a 308x231 form. None leaves both extras at zero.
            switch (borderStyle)
            {
                case FormBorderStyle.FixedToolWindow:
                case FormBorderStyle.SizableToolWindow:
                    widthBorder = SystemInformation.FrameBorderSize.Width * 2;
                    heightBorder = SystemInformation.ToolWindowCaptionHeight + SystemInformation.FrameBorderSize.Height * 2;
                    break;
                case FormBorderStyle.FixedSingle:
                case FormBorderStyle.FixedDialog:
                case FormBorderStyle.Sizable:
                    widthBorder = SystemInformation.FrameBorderSize.Width * 2;
                    heightBorder = SystemInformation.CaptionHeight + SystemInformation.FrameBorderSize.Height * 2;
                    break;
                case FormBorderStyle.Fixed3D:
                    widthBorder = (SystemInformation.FrameBorderSize.Width + SystemInformation.Border3DSize.Width) * 2;
                    heightBorder = SystemInformation.CaptionHeight + (SystemInformation.FrameBorderSize.Height + SystemInformation.Border3DSize.Height) * 2;
                    break;
            }

            // A size restored from settings is already an outer form size, so borders are added
            // only for sizes that describe the pane.
            if (!string.IsNullOrEmpty(sizeKey) && !isEmptySize)
            {
                form.Size = new Size(size.Value.Width, size.Value.Height);
            }
            else
            {
                form.Size = new Size(size.Value.Width + widthBorder, size.Value.Height + heightBorder);
            }

            // The pane's minimum and maximum sizes get the same border allowance, so they keep
            // limiting the client area.
            if (!this.MaximumSize.IsEmpty)
            {
                form.MaximumSize = new Size(this.MaximumSize.Width + widthBorder, this.MaximumSize.Height + heightBorder);
            }

            if (!this.MinimumSize.IsEmpty)
            {
                form.MinimumSize = new Size(this.MinimumSize.Width + widthBorder, this.MinimumSize.Height + heightBorder);
            }

            if (moveFormToCursor)
            {
                ControlsAndWindows.Common.GuiUtils.MoveFormToCursor(form, true);
            }

            // A control has one parent. This detaches the pane from its old host, which may
            // collapse that host, or from its old window, which is closed, before it moves onto
            // the new form.
            RemoveFromParent();

            // добавляем
            switch (borderStyle)
            {
                case FormBorderStyle.None:
                case FormBorderStyle.FixedSingle:
                case FormBorderStyle.Fixed3D:
                case FormBorderStyle.FixedDialog:
                case FormBorderStyle.FixedToolWindow:
                    // Fixed-border windows with no explicit size shrink-wrap to the pane, except
                    // on Linux.
                    if (isEmptySize && !RunSettings.Linux)
                    {
                        form.AutoSize = true;
                        form.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                    }
                    this.Dock = DockStyle.Fill;
                    break;
                case FormBorderStyle.Sizable:
                case FormBorderStyle.SizableToolWindow:
                    this.Dock = DockStyle.Fill;
                    break;
            }

            form.Controls.Add(this);

            // Registers the pane as floated in its root's list only after it is really on the
            // form.
            SetForm(form);
            form.HostedControl = this;
            form.SizeKey = sizeKey;

            ZENDALOR.VisualStyle.Apply(form);
        }

        /// <summary>
        /// Keeps the root's _childs list as the set of floated panes. A pane is added only on a
        /// change from no form to a form and removed only on the reverse, so moving from one form
        /// to another leaves the list unchanged.
        /// </summary>
        private void SetForm(Form form)
        {
            Form tempForm = _form;
            _form = form;

            if (!ReferenceEquals(null, _root))
            {
                if (!ReferenceEquals(null, tempForm) && ReferenceEquals(null, _form))
                {
                    _root._childs.Remove(this);
                }
                if (ReferenceEquals(null, tempForm) && !ReferenceEquals(null, _form))
                {
                    _root._childs.Add(this);
                }
            }
        }

        /// <summary>
        /// Brings the pane into view. A floated pane shows and activates its window, and a pane
        /// with no ancestors is floated out first. Otherwise the ancestors are walked from the top
        /// down and each Tab host selects the page holding the next level. For root, tab T, split S
        /// and leaf L, the list becomes [root, T, S, L] and T selects the page containing S.
        /// </summary>
        public void Activate()
        {
            if (IsHostingOnForm)
            {
                _form.Show();
                _form.Activate();
            }
            else
            {
                List<DockingUserControl> parents = this.GetParents(true);
                if (parents.Count == 0)
                {
                    DockOutToForm();
                }
                else
                {
                    parents.Reverse();
                    parents.Add(this);

                    for (int i = 0; i < parents.Count - 1; i++)
                    {
                        if (parents[i]._type == DockingUserControlTypes.Tab)
                        {
                            for (int k = 0; k < parents[i]._childsTC.TabPages.Count; k++)
                            {
                                if (parents[i]._childsTC.TabPages[k].Controls.Contains(parents[i + 1]))
                                {
                                    parents[i]._childsTC.SelectedTab = parents[i]._childsTC.TabPages[k];
                                    break;
                                }
                            }
                        }
                    }

                    if (!ReferenceEquals(null, this.ParentForm))
                    {
                        this.ParentForm.ActiveControl = this;
                    }
                }
            }
        }

        /// <summary>
        /// Only a floated pane has a window to close; a docked pane is left as it is.
        /// </summary>
        public void Close()
        {
            if (IsHostingOnForm)
            {
                _form.Close();
            }
        }

        /// <summary>
        /// The result is set before closing, so a pending ShowDialog returns this value.
        /// </summary>
        public void Close(DialogResult dialogResult)
        {
            if (IsHostingOnForm)
            {
                _form.DialogResult = dialogResult;
                _form.Close();
            }
        }

        /// <summary>
        /// Closing the window through its caption or by code detaches the pane, which also drops it
        /// from its root's list of floated panes.
        /// </summary>
        protected virtual void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            RemoveFromParent();
        }

        #endregion

        #region По DragAndDrop
        // общие функции - для отображающего контрола и принимающего

        public static bool AllowChangeStructByDragAndDrop = true;

        /// <summary>
        /// Заранее определенные действия
        /// </summary>
        public void StartDragDrop()
        {
            // The order matters. The pane is detached first so it is no longer a valid drop
            // target. DoEvents lets the old layout settle. BeforeDrag freezes the panes.
            // DoDragDrop blocks until the drop ends. After that, a pane that no host or form took
            // is floated into its own window.
            if (!AllowChangeStructByDragAndDrop)
            {
                return;
            }

            // Меняем курсор на любой, для того, чтоб он меняется в событиях "нашего" DragAndDrop
            Cursor.Current = CreateCursor(this.Header);

            // удаляем из его родителя (делаем перемещаемым)
            RemoveFromParent();

            // Вызываем, для того чтоб элемент уже не был включен в старую структуру
            Application.DoEvents(); 

            // Событие перед перемещением, в котором можно заранее заморозить контрол
            RaiseBeforeDragEvent(this);

            // Запускаем DragAndDrop
            DoDragDrop(this, DragDropEffects.Move);

            // Событие после перемещения
            RaiseAfterDragEvent(this);

            // Если операция перетаскивания на Linux, то проверить не было ли окончания перетаскивания по событиям (DragDrop, DragLeave). 
            // Если окончание перетаскивания завершилось отпусканием за боком эдитора - то оборачиваем контрол в диалоговую форму.
            if (RunSettings.Linux)
            {

                // On Linux the pane floats only when the last DragOver rejected the drop and
                // stored false in Tag. Off Linux the owner and form check alone decides.
                if (this.Tag != null && this.Tag is Boolean && !(Boolean)this.Tag)
                {
                    if (ReferenceEquals(null, _ownerDockingUserControl) && !IsHostingOnForm)
                    {
                        DockOutToForm();
                    }

                    UpdateFormHeader(this);
                }
            }
            else
            {
                if (ReferenceEquals(null, _ownerDockingUserControl) && !IsHostingOnForm)
                {
                    DockOutToForm();
                }

                UpdateFormHeader(this);
            }

            // Tag is cleared so that no stale drop result carries into the next drag.
            this.Tag = null;
        }

        /// <summary>
        /// The custom cursor from CreateCursor is kept during a move; any other effect falls back
        /// to the system cursors.
        /// </summary>
        protected void OnDockingUserControlGiveFeedback(object sender, GiveFeedbackEventArgs e)
        {
            e.UseDefaultCursors = !(e.Effect == DragDropEffects.Move);
        }

        /// <summary>
        /// Accepts the drag only when a drop target can be resolved, then shows the chooser panel
        /// on the pane under the pointer.
        /// </summary>
        protected void OnDockingUserControlDragEnter(object sender, DragEventArgs e)
        {
            // получаем контролы трех видов и определяем возможность перетаскивания

            DockingUserControl senderControl, dragControl, dragOnControl;
            GetControls(sender, e, out senderControl, out dragControl, out dragOnControl);

            if (ReferenceEquals(null, dragOnControl))
            {
                e.Effect = DragDropEffects.None;
            }
            else
            {
                Cursor.Current = senderControl.CreateCursor(dragControl.Header);

                e.Effect = DragDropEffects.Move;

                senderControl.ShowChooseDockPanel();
            }
        }

        /// <summary>
        /// Restores the cursor and hides this pane's chooser panel when the pointer leaves without
        /// dropping.
        /// </summary>
        protected void OnDockingUserControlDragLeave(object sender, EventArgs e)
        {
            Cursor.Current = this.DefaultCursor;

            DockingUserControl senderControl = sender as DockingUserControl;
            if (!ReferenceEquals(null, senderControl))
            {
                senderControl.HideChooseDockPanel();
            }
        }

        /// <summary>
        /// Recomputes on each move which chooser buttons apply and highlights the one under the
        /// pointer. Tag on the dragged pane records whether the position is droppable, and
        /// StartDragDrop reads it after the drop on Linux.
        /// </summary>
        protected void OnDockingUserControlDragOver(object sender, DragEventArgs e)
        {
            Cursor.Current = _cursor;

            DockingUserControl senderControl, dragControl, dragOnControl;
            GetControls(sender, e, out senderControl, out dragControl, out dragOnControl);

            if (ReferenceEquals(null, dragOnControl) || ReferenceEquals(null, dragControl))
            {
                e.Effect = DragDropEffects.None;

                if (!ReferenceEquals(null, dragControl))
                {
                    dragControl.Tag = false;
                }

                return;
            }

            bool allowToFillTab = false;
            bool allowToAnother = false;
            // Under a non-root target, fill is allowed only for a leaf being dragged, because only
            // leaves may become tabs, and the four side docks are always allowed.
            if (!dragOnControl._isRoot)
            {
                allowToFillTab = (dragControl._type == DockingUserControlTypes.None);
                allowToAnother = true;
            }
            else
            {
                // A top-level root, or the dragged pane's own root, accepts only a fill into its
                // empty single slot and never a side dock. Any other root target follows the
                // non-root rule.
                if (ReferenceEquals(null, dragOnControl._root))
                {
                    allowToFillTab = ReferenceEquals(null, dragOnControl._child);
                    allowToAnother = false;
                }
                else if (dragControl._root == dragOnControl)
                {
                    allowToFillTab = ReferenceEquals(null, dragOnControl._child);
                    allowToAnother = false;
                }
                else
                {
                    allowToFillTab = (dragControl._type == DockingUserControlTypes.None);
                    allowToAnother = true;
                }
            }

            if (!allowToFillTab && !allowToAnother)
            {
                e.Effect = DragDropEffects.None;

                dragControl.Tag = false;

                return;
            }

            senderControl._fillDockButton.Visible = allowToFillTab;
            senderControl._leftDockButton.Visible = senderControl._rightDockButton.Visible =
                senderControl._topDockButton.Visible = 
                senderControl._bottomDockButton.Visible = allowToAnother;

            senderControl.ShowChooseDockPanel();

            if (senderControl.IsChooseDockPanelVisible())
            {
                Point dragPoint = new Point(e.X, e.Y);
                foreach (Control item in senderControl._chooseDockPanel.Controls)
                {
                    // Drag coordinates are in screen space, so each button's bounds are converted
                    // to screen coordinates before the hit test.
                    Rectangle rect = senderControl._chooseDockPanel.RectangleToScreen(item.Bounds);
                    if (rect.Contains(dragPoint))
                    {
                        item.BackColor = Color.Blue;
                    }
                    else
                    {
                        item.BackColor = Color.White;
                    }
                }
            }

            e.Effect = DragDropEffects.Move;

            dragControl.Tag = true;
            return;
        }

        /// <summary>
        /// Completes a drop. Permissions are read back from the button visibility set by the last
        /// DragOver. The dock side comes from the button under the pointer, or from a popup chooser
        /// when the drop missed the buttons. The tree is then rebuilt around the target.
        /// </summary>
        protected void OnDockingUserControlDragDrop(object sender, DragEventArgs e)
        {
            Cursor.Current = this.DefaultCursor;

            DockingUserControl senderControl, dragControl, dragOnControl;
            GetControls(sender, e, out senderControl, out dragControl, out dragOnControl);

            if (ReferenceEquals(null, senderControl))        // тот на котором отпускают мышь
            {
                return;
            }

            bool allowToFillTab = senderControl._fillDockButton.Visible;
            bool allowToAnother = senderControl._leftDockButton.Visible;

            // With && binding tighter than ||, the drop is refused when there is no target, when
            // the pane is dropped on itself, or when the roots differ, unless the target is the
            // very root host that owns the dragged pane.
            if (ReferenceEquals(null, dragOnControl) || ReferenceEquals(dragControl, dragOnControl) ||
                dragControl._root != dragOnControl._root && (!dragOnControl._isRoot || dragControl._root != dragOnControl))
            {
                senderControl.HideChooseDockPanel();
                return;
            }

            // где мы отпускаем мышь

            DockStyle dockStyle = DockStyle.None;
            Point point = new Point(e.X, e.Y);
            foreach (Control item in senderControl._chooseDockPanel.Controls)
            {
                Rectangle rect = senderControl._chooseDockPanel.RectangleToScreen(item.Bounds);
                // A button counts only when the current rules allow it, so releasing over a hidden
                // button falls through to the popup chooser.
                if (rect.Contains(point) && (item == senderControl._fillDockButton ? allowToFillTab : allowToAnother))
                {
                    dockStyle = (DockStyle)item.Tag;
                    break;
                }
            }

            senderControl.HideChooseDockPanel();

            if (dockStyle == DockStyle.None)
            {
                // Opens a chooser window centred on the drop point and limited to the same
                // permissions. Its background is a screen capture of the area it covers. Its Style
                // result is used as if a button had been hit.
                ChooseDockForm chooseForm = new ChooseDockForm()
                {
                    AllowAnother = allowToAnother,
                    AllowFill = allowToFillTab
                };
                chooseForm.StartPosition = FormStartPosition.Manual;
                chooseForm.Location = new Point(
                    point.X - chooseForm.Width / 2,
                    point.Y - chooseForm.Height / 2);
                Bitmap back = new Bitmap(chooseForm.Width, chooseForm.Height);
                Graphics gr = Graphics.FromImage(back);
                gr.CopyFromScreen(chooseForm.Location.X, chooseForm.Location.Y, 0, 0, back.Size);
                chooseForm.BackgroundImage = back;
                chooseForm.ShowDialog(this);
                dockStyle = chooseForm.Style;
            }

            // Still no side means the user declined to dock, so the pane floats in its own window
            // and both trees are relaid out.
            if (dockStyle == DockStyle.None)
            {
                dragControl.SuspendLayout();
                dragControl.DockOutToForm();
                dragControl.ResumeLayout(false);
                if (!ReferenceEquals(null, dragControl.Form))
                {
                    dragControl.Form.PerformLayout();
                }
                else
                {
                    dragControl.PerformLayout();
                }

                if (!ReferenceEquals(null, dragControl._root))
                {
                    dragControl._root.ForceRefreshLayout();
                }
                dragControl.ForceRefreshLayout();

                return;
            }

            // The parent and owner are captured before CreateTab or CreateSplit, because those
            // reassign the target's owner to the new host.
            Control parent = dragOnControl.Parent;
            DockingUserControl dragOnParent = dragOnControl._ownerDockingUserControl;
            if (dockStyle == DockStyle.Fill)
            {
                // Fill drops straight into a container when the target is the dragged pane's own
                // root, which gets its single child, or already a Tab host, which gets a new tab.
                bool isRoot = dragOnControl._isRoot && dragControl._root == dragOnControl;
                bool isTab = dragOnControl._type == DockingUserControlTypes.Tab;
                if (isRoot || isTab)
                {
                    dragControl.SuspendLayout();
                    dragOnControl.SuspendLayout();

                    if (isRoot)
                    {
                        dragOnControl.SetChild(dragControl);
                    }
                    else if (isTab)
                    {
                        dragOnControl.AddChilds(new List<DockingUserControl>() { dragControl });
                    }

                    dragControl.ResumeLayout(false);
                    dragOnControl.ResumeLayout(false);
                    dragOnControl.PerformLayout();

                    if (!ReferenceEquals(null, dragOnControl.OwnerDockingUserControl))
                    {
                        dragOnControl.OwnerDockingUserControl.ForceRefreshLayout();
                    }
                    else
                    {
                        dragOnControl.ForceRefreshLayout();
                    }

                    return;
                }

                // Any other fill wraps the target and the dragged pane in a new Tab host, with the
                // target first. The new host then replaces the target in the target's owner.
                DockingUserControl control = CreateTab(new List<DockingUserControl>() { dragOnControl, dragControl });
                if (!ReferenceEquals(null, dragOnParent))
                {
                    dragOnControl.SuspendLayout();
                    dragControl.SuspendLayout();
                    control.SuspendLayout();
                    dragOnParent.SuspendLayout();

                    dragOnParent.Replace(dragOnControl, control);

                    dragOnControl.ResumeLayout(false);
                    dragControl.ResumeLayout(false);
                    control.ResumeLayout(false);
                    dragOnParent.ResumeLayout(false);
                    dragOnParent.PerformLayout();

                    if (!ReferenceEquals(null, dragOnParent.OwnerDockingUserControl))
                    {
                        dragOnParent.OwnerDockingUserControl.ForceRefreshLayout();
                    }
                    else
                    {
                        dragOnParent.ForceRefreshLayout();
                    }
                }
                else
                {
                    dragOnControl.SuspendLayout();
                    dragControl.SuspendLayout();
                    control.SuspendLayout();
                    parent.SuspendLayout();

                    // When the target floated on a form, the form passes to the new host so the
                    // root's list of floated panes stays correct.
                    if (dragOnControl.IsHostingOnForm)
                    {
                        control.SetForm(dragOnControl._form);
                        dragOnControl.SetForm(null);
                    }
                    parent.Controls.Add(control);

                    dragOnControl.ResumeLayout(false);
                    dragControl.ResumeLayout(false);
                    control.ResumeLayout(false);
                    parent.ResumeLayout(false);
                    parent.PerformLayout();

                    if (!ReferenceEquals(null, control.OwnerDockingUserControl))
                    {
                        control.OwnerDockingUserControl.ForceRefreshLayout();
                    }
                    else
                    {
                        control.ForceRefreshLayout();
                    }
                }
            }
            else    // обрабатываем 4 варианта - когда перетаскивают в сторону
            {
                DockingUserControl newDockingUserControl;
                // Top and Bottom give a horizontal splitter and Left and Right a vertical one. The
                // dragged pane goes into the first panel for Top and Left, and into the second for
                // Bottom and Right.
                if (dockStyle == DockStyle.Top || dockStyle == DockStyle.Bottom)
                {
                    newDockingUserControl = CreateSplit(
                        (dockStyle == DockStyle.Top) ? dragControl : dragOnControl,
                        (dockStyle == DockStyle.Top) ? dragOnControl : dragControl,
                        Orientation.Horizontal);
                }
                else
                {
                    newDockingUserControl = CreateSplit(
                        (dockStyle == DockStyle.Left) ? dragControl : dragOnControl,
                        (dockStyle == DockStyle.Left) ? dragOnControl : dragControl,
                        Orientation.Vertical);
                }

                if (!ReferenceEquals(null, dragOnParent))
                {
                    dragOnControl.SuspendLayout();
                    dragControl.SuspendLayout();
                    newDockingUserControl.SuspendLayout();
                    dragOnParent.SuspendLayout();

                    dragOnParent.Replace(dragOnControl, newDockingUserControl);

                    dragOnControl.ResumeLayout(false);
                    dragControl.ResumeLayout(false);
                    newDockingUserControl.ResumeLayout(false);
                    dragOnParent.ResumeLayout(false);
                    dragOnParent.PerformLayout();

                    if (!ReferenceEquals(null, dragOnParent.OwnerDockingUserControl))
                    {
                        dragOnParent.OwnerDockingUserControl.ForceRefreshLayout();
                    }
                    else
                    {
                        dragOnParent.ForceRefreshLayout();
                    }
                }
                else
                {
                    dragOnControl.SuspendLayout();
                    dragControl.SuspendLayout();
                    newDockingUserControl.SuspendLayout();
                    parent.SuspendLayout();

                    if (dragOnControl.IsHostingOnForm)
                    {
                        newDockingUserControl.SetForm(dragOnControl._form);
                        dragOnControl.SetForm(null);
                    }
                    parent.Controls.Add(newDockingUserControl);

                    dragOnControl.ResumeLayout(false);
                    dragControl.ResumeLayout(false);
                    newDockingUserControl.ResumeLayout(false);
                    parent.ResumeLayout(false);
                    parent.PerformLayout();

                    if (!ReferenceEquals(null, newDockingUserControl.OwnerDockingUserControl))
                    {
                        newDockingUserControl.OwnerDockingUserControl.ForceRefreshLayout();
                    }
                    else
                    {
                        newDockingUserControl.ForceRefreshLayout();
                    }
                }
            }
        }

        /// <summary>
        /// Определяет над каким контрол(close, перетаскиваемый, на который перетаскиваем) был нанесен Drag
        /// и определяет, можно ли сбрасывать перетаскиваемый контрол над данным
        /// </summary>
        /// <param name="e">параметры Drag</param>
        /// <param name="senderControl">отображающий контрол</param>
        /// <param name="dragControl">перетаскиваемый контрол</param>
        /// <param name="dragOnControl">контрол где отпускаем кнопку мыши</param>
        protected void GetControls(object sender, DragEventArgs e, out DockingUserControl senderControl,
            out DockingUserControl dragControl, out DockingUserControl dragOnControl)
        {
            object dataObject = e.Data.GetData(e.Data.GetFormats(true)[0], true);
            dragControl = dataObject is DockingUserControl ? dataObject as DockingUserControl : null;
            senderControl = sender is DockingUserControl ? sender as DockingUserControl : null;
            if (ReferenceEquals(null, dragControl) || ReferenceEquals(null, senderControl) ||
                senderControl._type != DockingUserControlTypes.None)
            {
                dragOnControl = null;
                return;
            }

            // A root host receiving a pane from its own tree is its own target, which is how an
            // emptied root accepts a pane again.
            if (senderControl._isRoot && dragControl._root == senderControl)
            {
                dragOnControl = senderControl;
                return;
            }

            if (dragControl._root == senderControl._root)
            {
                List<DockingUserControl> parents = senderControl.GetParents(false);
                for (int i = 0; i < parents.Count; i++)
                {
                    if (parents[i]._type == DockingUserControlTypes.Tab)
                    {
                        dragOnControl = parents[i];
                        return;
                    }
                }
                dragOnControl = senderControl;
            }
            else
            {
                // Across trees, ancestors are searched past the receiver's own root and filtered
                // to those sharing the dragged pane's root. The first Tab among them is the
                // target, and with none the drop is refused.
                List<DockingUserControl> parents = senderControl.GetParents(true);
                for (int i = 0; i < parents.Count; )
                {
                    if (parents[i]._root != dragControl._root)
                    {
                        parents.RemoveAt(i);
                    }
                    else
                    {
                        i++;
                    }
                }

                for (int i = 0; i < parents.Count; i++)
                {
                    if (parents[i]._type == DockingUserControlTypes.Tab)
                    {
                        dragOnControl = parents[i];
                        return;
                    }
                }
                dragOnControl = null;
            }
        }

        /// <summary>
        /// Returns ancestors nearest first. With all false the walk stops after including _root;
        /// with all true it continues to the top. For leaf L in split S under root R nested in X,
        /// false gives [S,R] and true gives [S,R,X]. Both give an empty list for a pane without an
        /// owner.
        /// </summary>
        protected List<DockingUserControl> GetParents(bool all)
        {
            List<DockingUserControl> parents = new List<DockingUserControl>();
            DockingUserControl temp = _ownerDockingUserControl;
            while (!ReferenceEquals(null, temp))
            {
                parents.Add(temp);
                if (!all && temp == _root)
                {
                    break;
                }
                temp = temp._ownerDockingUserControl;
            }
            return parents;
        }

        /// <summary>
        /// Создает курсор, который можно будет устанавливает в DockingUserControl для реализации идеи колодца
        /// (при перетаскивании элементов друг в друга)
        /// </summary>
        /// <param name="text">текст, который будет написан на курсоре</param>
        /// <returns></returns>
        protected Cursor CreateCursor(string text)
        {
            // Linux gets the stock hand cursor instead of a generated one.
            if (RunSettings.Linux)
            {
                return _cursor = Cursors.Hand;
            }

            // смотрим какой размер будут занимать символы по заданному шрифту
            Bitmap bitmap = new Bitmap(1, 1);
            Graphics graphic = Graphics.FromImage(bitmap);
            Font font = new Font(new FontFamily("Courier New"), 11, FontStyle.Bold);
            Size fontSize = graphic.MeasureString(text, font).ToSize();
            // The canvas is twice the text plus arrow size. If the text measures 120x18 and the
            // default cursor is 32x32, the combined size is 152x32 and the bitmap 304x64. The
            // arrow is drawn at (152,32) and the text starts at X=184, so both sit in the
            // lower-right quarter.
            fontSize = new Size(fontSize.Width + Cursors.Default.Size.Width,
                Math.Max(fontSize.Height, Cursors.Default.Size.Height));

            // Вычисляем размер будущей курсора - то есть размер написанный текста 
            // и стандартного курсора
            Size finalSize = new Size(fontSize.Width * 2, fontSize.Height * 2);

            // Создаем курсор и отрисовываем на нем текс и дефолтовый курсор
            bitmap = new Bitmap(finalSize.Width, finalSize.Height);
            graphic = Graphics.FromImage(bitmap);
            graphic.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            graphic.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            graphic.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;

            Cursors.Default.Draw(graphic, new Rectangle(fontSize.Width, fontSize.Height, Cursors.Default.Size.Width, Cursors.Default.Size.Height));
            graphic.DrawString(text, font, Brushes.Black,
                new Rectangle(fontSize.Width + Cursors.Default.Size.Width, fontSize.Height, fontSize.Width, fontSize.Height));
            IntPtr hcursor = bitmap.GetHicon();
            Icon icon = Icon.FromHandle(hcursor);

            return _cursor = new Cursor(icon.Handle);
        }

        #endregion

        #region Получение и установка текущего состояния DockingUserControl

        /// <summary>
        /// Only a root host can be saved, so a file always describes a whole tree together with its
        /// floated panes.
        /// </summary>
        public void SaveToStruct(string fileName)
        {
            if (!_isRoot)
            {
                throw new Exception("!_isRoot");
            }

            DockingUCInfo info = GetStructInfo();

            BaseCommonLibrary.StaticSerializer.SerializeToXml(fileName, info);
        }

        public static DockingUCInfo LoadStruct(string fileName)
        {
            return BaseCommonLibrary.StaticSerializer.DeserializeFromXml<DockingUCInfo>(fileName);
        }

        /// <summary>
        /// Recursively captures id, type, size, splitter and tab selection. A root host saves its
        /// child and its floated panes, a Split saves both sides, and a Tab saves every child in
        /// tab order.
        /// </summary>
        protected DockingUCInfo GetStructInfo()
        {
            DockingUCInfo info = new DockingUCInfo();

            info.Id = _id;
            info.Type = _type;
            info.IsRoot = _isRoot;
            info.Size = Size;

            if (!ReferenceEquals(null, _childsSC))
            {
                info.SplitterDistance = _childsSC.SplitterDistance;
                info.Orientation = _childsSC.Orientation;
            }

            if (!ReferenceEquals(null, _childsTC))
            {
                info.SelectedIndex = _childsTC.SelectedIndex;
            }

            if (_isRoot)
            {
                info.Child = !ReferenceEquals(null, _child) ? _child.GetStructInfo() : null;
                info.Childs = _childs.FindAll(
                    delegate(DockingUserControl c)
                    {
                        return c.IsHostingOnForm;
                    }).ConvertAll<DockingUCInfo>(
                    delegate(DockingUserControl c)
                    {
                        return c.GetStructInfo();
                    });
            }
            else if (_type == DockingUserControlTypes.Split)
            {
                info.Child1 = _child1.GetStructInfo();
                info.Child2 = _child2.GetStructInfo();
            }
            else if (_type == DockingUserControlTypes.Tab)
            {
                info.Childs = _childs.ConvertAll<DockingUCInfo>(
                    delegate(DockingUserControl c)
                    {
                        return c.GetStructInfo();
                    });
            }

            if (IsHostingOnForm)
            {
                // The window state is recorded and the form is then set to Normal, so the saved
                // location and size are the restored bounds. This changes the live window as a
                // side effect of saving.
                info.WindowState = _form.WindowState;
                _form.WindowState = FormWindowState.Normal;
                info.Location = _form.Location;
                info.FormSize = _form.Size;
            }

            return info;
        }

        /// <summary>
        /// Only a root description is accepted. The panes passed in are consumed by id: each match
        /// is removed from the list, so an id is used at most once. Nothing is returned because the
        /// root pane itself is found in the list and filled in place.
        /// </summary>
        public static void RestoreFromStructInfo(List<DockingUserControl> controls, DockingUCInfo info)
        {
            if (!info.IsRoot)
            {
                throw new Exception("!info.IsRoot");
            }

            _suspend = _resume = true;

            GetDockingUserControl(controls, info);
        }

        /// <summary>
        /// Rebuilds one saved node. Leaves are taken from the pool by id and missing ones give
        /// null. Split needs both sides, otherwise it gives null and a found side stays detached.
        /// Tab keeps whichever children were found, and with none of them found CreateTab throws
        /// ArgumentException. Each built node gets its info in Tag for the later pass.
        /// </summary>
        private static DockingUserControl GetDockingUserControl(List<DockingUserControl> controls, DockingUCInfo info)
        {
            DockingUserControl control = null;
            if (info.Type == DockingUserControlTypes.None)
            {
                control = controls.Find(delegate(DockingUserControl c)
                {
                    return c.Id == info.Id;
                });

                controls.Remove(control);

                if (ReferenceEquals(null, control))
                {
                    return null;
                }

                // A root leaf gets its single child, then each floated pane is docked out, given
                // its saved bounds and window state, and has its splitters and tabs reapplied
                // right away.
                if (info.IsRoot)
                {
                    control.Size = info.Size;
                    if (!ReferenceEquals(null, info.Child))
                    {
                        DockingUserControl child = GetDockingUserControl(controls, info.Child);
                        if (!ReferenceEquals(null, child))
                        {
                            control.SetChild(child);
                        }
                    }
                    for (int i = 0; i < info.Childs.Count; i++)
                    {
                        DockingUCInfo childInfo = info.Childs[i];
                        DockingUserControl child = GetDockingUserControl(controls, childInfo);
                        if (!ReferenceEquals(null, child))
                        {
                            child.DockOutToForm();
                            child._form.Location = childInfo.Location;
                            child._form.Size = childInfo.FormSize;
                            child._form.WindowState = childInfo.WindowState;

                            SetDockingUserControl(child);
                        }
                    }
                }
            }
            else if (info.Type == DockingUserControlTypes.Split)
            {
                DockingUserControl child1 = GetDockingUserControl(controls, info.Child1);
                DockingUserControl child2 = GetDockingUserControl(controls, info.Child2);

                if (!ReferenceEquals(null, child1) && !ReferenceEquals(null, child2))
                {
                    control = CreateSplit(child1, child2, info.Orientation);
                    control.Size = info.Size;
                    // A saved splitter distance outside the current range throws, and it is
                    // ignored here; SetDockingUserControl retries after layout.
                    try
                    {
                        control._childsSC.SplitterDistance = info.SplitterDistance;
                    }
                    catch
                    {
                    }
                }
            }
            else if (info.Type == DockingUserControlTypes.Tab)
            {
                List<DockingUserControl> childs = new List<DockingUserControl>();
                for (int i = 0; i < info.Childs.Count; i++)
                {
                    DockingUserControl child = GetDockingUserControl(controls, info.Childs[i]);
                    if (!ReferenceEquals(null, child))
                    {
                        childs.Add(child);
                    }
                }

                control = CreateTab(childs);
                control.Size = info.Size;
                try
                {
                    // Every page is made current once in child order before the saved selection is
                    // applied; a bad saved index is ignored by the empty catch.
                    for (int i = 0; i < control._childs.Count; i++)
                    {
                        for (int k = 0; k < control._childsTC.TabPages.Count; k++)
                        {
                            if (control._childsTC.TabPages[k].Controls.Contains(control._childs[i]))
                            {
                                control._childsTC.SelectedTab = control._childsTC.TabPages[k];
                                break;
                            }
                        }
                    }
                    control._childsTC.SelectedTab = control._childsTC.TabPages[info.SelectedIndex];

                    UpdateTabPagesImages(control._childsTC);
                }
                catch
                {
                }
            }

            if (!ReferenceEquals(null, control))
            {
                control.Tag = info;
            }

            return control;
        }

        /// <summary>
        /// A second pass after layout that reapplies splitter distances and tab selections from
        /// each node's Tag. Nodes with no Tag stop the descent. A root host descends only into its
        /// single child, because floated panes are handled during restore.
        /// </summary>
        public static void SetDockingUserControl(DockingUserControl control)
        {
            if (ReferenceEquals(null, control))
            {
                return;
            }

            if (ReferenceEquals(null, control.Tag))
            {
                return;
            }

            DockingUCInfo info = control.Tag as DockingUCInfo;
            if (control._isRoot)
            {
                SetDockingUserControl(control._child);
            }
            else if (control.Type == DockingUserControlTypes.Split)
            {
                if (!ReferenceEquals(null, info))
                {
                    try
                    {
                        control._childsSC.SplitterDistance = info.SplitterDistance;
                    }
                    catch
                    {
                    }
                }

                SetDockingUserControl(control._child1);
                SetDockingUserControl(control._child2);
            }
            else if (control.Type == DockingUserControlTypes.Tab)
            {
                for (int i = 0; i < control._childs.Count; i++)
                {
                    for (int k = 0; k < control._childsTC.TabPages.Count; k++)
                    {
                        if (control._childsTC.TabPages[k].Controls.Contains(control._childs[i]))
                        {
                            control._childsTC.SelectedTab = control._childsTC.TabPages[k];
                            break;
                        }
                    }
                    
                    SetDockingUserControl(control._childs[i]);
                }

                if (!ReferenceEquals(null, info))
                {
                    control._childsTC.SelectedTab = control._childsTC.TabPages[info.SelectedIndex];
                }
                UpdateTabPagesImages(control._childsTC);
            }
        }

        #endregion

        #region Операции для регуляции прорисовки

        /// <summary>
        /// Suspends depth first, descendants before this pane's own splitter, table panels and tab
        /// pages. Only the outermost call, at depth 0, suspends the pane itself.
        /// </summary>
        public void AllSuspendLayout(int deep = 0)
        {
            if (!ReferenceEquals(null, _child))
            {
                _child.AllSuspendLayout(deep + 1);
            }

            if (!ReferenceEquals(null, _child1))
            {
                _child1.AllSuspendLayout(deep + 1);
            }

            if (!ReferenceEquals(null, _child2))
            {
                _child2.AllSuspendLayout(deep + 1);
            }

            if (!ReferenceEquals(null, _childs) && _childs.Count > 0)
            {
                for (int i = 0; i < _childs.Count; i++)
                {
                    _childs[i].AllSuspendLayout(deep + 1);
                }
            }

            if (!ReferenceEquals(null, _childsSC))
            {
                _childsSC.Panel1.SuspendLayout();
                _childsSC.Panel2.SuspendLayout();
                _childsSC.SuspendLayout();
            }

            if (!ReferenceEquals(null, _childUIPanel))
            {
                _childUIPanel.SuspendLayout();
            }

            if (!ReferenceEquals(null, _child2UIPanel))
            {
                _child2UIPanel.SuspendLayout();
            }

            if (!ReferenceEquals(null, _childsTC))
            {
                _childsTC.SuspendLayout();
                for (int i = 0; i < _childsTC.TabPages.Count; i++)
                {
                    _childsTC.TabPages[i].SuspendLayout();
                }
            }

            if (deep == 0)
            {
                this.SuspendLayout();
            }
        }

        /// <summary>
        /// Resumes in the opposite order to AllSuspendLayout: the containers first, then the
        /// descendants, and at depth 0 the pane itself, after which both static layout flags are
        /// reset.
        /// </summary>
        public void AllResumeLayout(int deep = 0)
        {
            if (!ReferenceEquals(null, _childsSC))
            {
                _childsSC.Panel1.ResumeLayout(false);
                _childsSC.Panel2.ResumeLayout(false);
                _childsSC.ResumeLayout(false);
            }

            if (!ReferenceEquals(null, _childUIPanel))
            {
                _childUIPanel.ResumeLayout(false);
            }

            if (!ReferenceEquals(null, _child2UIPanel))
            {
                _child2UIPanel.ResumeLayout(false);
            }

            if (!ReferenceEquals(null, _childsTC))
            {
                _childsTC.ResumeLayout(false);
                for (int i = 0; i < _childsTC.TabPages.Count; i++)
                {
                    _childsTC.TabPages[i].ResumeLayout(false);
                }
            }

            if (!ReferenceEquals(null, _child))
            {
                _child.AllResumeLayout(deep + 1);
            }

            if (!ReferenceEquals(null, _child1))
            {
                _child1.AllResumeLayout(deep + 1);
            }

            if (!ReferenceEquals(null, _child2))
            {
                _child2.AllResumeLayout(deep + 1);
            }

            if (!ReferenceEquals(null, _childs) && _childs.Count > 0)
            {
                for (int i = 0; i < _childs.Count; i++)
                {
                    _childs[i].AllResumeLayout(deep + 1);
                }
            }

            if (deep == 0)
            {
                this.ResumeLayout(false);

                _suspend = _resume = true;
            }
        }

        /// <summary>
        /// Принудительное обновление размеров контролов
        /// </summary>
        /// <remarks>Используем из-за старого глюка с оби
        /// еденением PerformLayout и SuspendLayout, для того, чтоб содержимое компонента обновилось</remarks>
        public void ForceRefreshLayout()
        {
            if (!ReferenceEquals(null, _childsSC))
            {
                try
                {
                    _childsSC.SplitterDistance += 1;
                }
                catch
                {
                }
                try
                {
                    _childsSC.SplitterDistance += (-1);
                }
                catch
                {
                }
            }

            if (!ReferenceEquals(null, _child))
            {
                _child.ForceRefreshLayout();
            }

            if (!ReferenceEquals(null, _child1))
            {
                _child1.ForceRefreshLayout();
            }

            if (!ReferenceEquals(null, _child2))
            {
                _child2.ForceRefreshLayout();
            }

            for (int i = 0; i < _childs.Count; i++)
            {
                _childs[i].ForceRefreshLayout();
            }
        }

        #endregion

        #region Установка визуального стиля

        /// <summary>
        /// Tells the style helper that this control applies its own style through ApplyVisualStyle.
        /// </summary>
        public virtual bool ItselfDefinesTheVisualStyle
        {
            get { return true; }
        }

        /// <summary>
        /// Styles this host's splitter, tab control and header labels, then passes styling down to
        /// the single child, the split children or the tab children. A leaf with no children resets
        /// its back color and takes the current style itself.
        /// </summary>
        public virtual void ApplyVisualStyle()
        {
            if (!ReferenceEquals(null, _childsSC))
            {
                ZENDALOR.VisualStyle.Current.ApplyToSplitContainer(_childsSC);
            }

            if (!ReferenceEquals(null, _childsTC))
            {
                ZENDALOR.VisualStyle.Current.ApplyToTabControl(_childsTC);
            }

            if (!ReferenceEquals(null, _label1))
            {
                ZENDALOR.VisualStyle.Current.ApplyToToolWindowHeaderLabel(_label1);
            }

            if (!ReferenceEquals(null, _label2))
            {
                ZENDALOR.VisualStyle.Current.ApplyToToolWindowHeaderLabel(_label2);
            }

            if (!ReferenceEquals(null, _child))
            {
                ZENDALOR.VisualStyle.Apply(_child);
            }
            else if (!ReferenceEquals(null, _child1) || !ReferenceEquals(null, _child2))
            {
                ZENDALOR.VisualStyle.Apply(_child1);
                ZENDALOR.VisualStyle.Apply(_child2);
            }
            else if (_childs.Count > 0)
            {
                for (int i = 0; i < _childs.Count; i++)
                {
                    ZENDALOR.VisualStyle.Apply(_childs[i]);
                }
            }
            else
            {
                this.BackColor = SystemColors.Control;

                ZENDALOR.VisualStyle.ApplyCurrentStyle(this, true);
            }
        }

        #endregion
        #endregion

        #region Работа с событием, которое наступает после прекращения перетаскивания DockingUserControl

        /// <summary>
        /// Static, so one subscription per pane sees every drag; the sender is the pane being
        /// dragged.
        /// </summary>
        [field: NonSerialized]
        public static event EventHandler BeforeDrag;

        private static void RaiseBeforeDragEvent(DockingUserControl control)
        {
            if (!ReferenceEquals(null, BeforeDrag))
            {
                BeforeDrag(control, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Raised after DoDragDrop returns, whatever the drop result was; each pane unfreezes in
        /// response.
        /// </summary>
        [field: NonSerialized]
        public static event EventHandler AfterDrag;

        private static void RaiseAfterDragEvent(DockingUserControl control)
        {
            if (!ReferenceEquals(null, AfterDrag))
            {
                AfterDrag(control, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Per-pane event raised only when some caller invokes RaiseFormShownEvent.
        /// </summary>
        [field: NonSerialized]
        public event EventHandler FormShown;

        public void RaiseFormShownEvent()
        {
            if (FormShown != null)
            {
                FormShown(this, EventArgs.Empty);
            }
        }
        #endregion

        #region Инициализация компонента

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AllowDrop must be true for the DragEnter, DragOver and DragDrop handlers wired in the
        /// constructor to fire.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // DockingUserControl
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Padding = new System.Windows.Forms.Padding(0);
            this.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.Name = "DockingUserControl";
            this.Size = new System.Drawing.Size(100, 100);
            this.ResumeLayout(false);
        }

        #endregion
    }
}

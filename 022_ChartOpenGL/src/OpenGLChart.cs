/*
 * A WinForms user control that keeps a list of visualizers and paints them with the fixed OpenGL
 * pipeline through OpenTK on an inner GLSurface child, which sends painting, mouse and key events
 * back to the chart. Visualizers fall into an active list, painted on top from the live list on
 * every frame, and a background layer that RebuildBackgroundLayer swaps in as a sorted snapshot
 * plus a LayerManager cell grid used for hit tests. Zoom and the top-left view corner are shared
 * state: SetZoom, SetViewArea, scrolling and resizing change them, ClampView bounds them by
 * ChartBounds, and Render applies them as a translate and a scale. BeginUpdate/EndUpdate defer
 * background rebuilds, and Render creates the GL context lazily through Initialize before anything
 * is drawn.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using BaseCommonLibrary;
using OpenTK;
using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;
using OpenTK.Platform;
using QuickFont;
using KeyPressEventArgs = System.Windows.Forms.KeyPressEventArgs;

namespace Chart.OpenGL
{
	/// <summary>
	/// График на OpenGL: элемент управления WinForms, который хранит визуализаторы и рисует их
	/// (фиксированный конвейер OpenGL через OpenTK), ведет масштаб, прокрутку, группы, перетаскивание,
	/// подсказки и пакетные обновления.
	/// Единицы: Source — значения осей (данные); Chart100 — график без масштаба (в них считаются
	/// регионы и рисуются визуализаторы); ZoomedChart — точки экрана графика при текущем масштабе
	/// (Chart100 * Zoom); Panel — точки клиентской области (ZoomedChart минус начало видимой области).
	/// </summary>
	public class OpenGLChart : UserControl, INotifyPropertyChanged
	{
		#region Events

		/// <summary>
		/// Hides the base event with new; RaisePropertyChanged raises it for AxisX, AxisY,
		/// ZoomValues, ShowHints, InputAction, Background, Initialized, SourceBounds and Zoom.
		/// </summary>
		public new event PropertyChangedEventHandler PropertyChanged;
		public event EventHandler<KeyEventArgs> ChartKeyUp;
		public event EventHandler<KeyEventArgs> ChartKeyDown;
		public event EventHandler<PreviewKeyDownEventArgs> ChartPreviewKeyDown;
		public event EventHandler<KeyPressEventArgs> ChartKeyPress;
		public event EventHandler<ChartMouseEventArgs> ChartMouseDoubleClick;
		public event EventHandler<ChartMouseEventArgs> ChartMouseClick;
		public event EventHandler<ChartMouseEventArgs> ChartMouseMove;
		public event EventHandler<ChartMouseEventArgs> ChartMouseDown;
		public event EventHandler<ChartMouseEventArgs> ChartMouseUp;
		public event EventHandler<ChartMouseEventArgs> ChartMouseHover;
		/// <summary>
		/// ChartScrollBegin fires once a left-button drag moves more than 2 points from the press
		/// point, and ChartScrollEnd fires on the release that follows.
		/// </summary>
		public event EventHandler ChartScrollBegin;
		public event EventHandler ChartScrollEnd;
		/// <summary>
		/// Raised by OnViewAreaChanged after each scroll, view move or zoom change, just before the
		/// redraw is queued.
		/// </summary>
		public event EventHandler ViewAreaChanged;

		#endregion

		#region Fields

		/// <summary>
		/// Limits of the background hit-test grid: the column count is the zoomed chart width
		/// divided by 256 and rounded up, capped at 64. For example, width 1000 at zoom 2 gives
		/// 2000 / 256 = 7.8, so 8 columns of 250 points each.
		/// </summary>
		private const int LayerGridMaxCells = 64;
		private const float LayerGridMinCellSize = 256f;

		/// <summary>
		/// The surface owns the GL window and receives all input; the status strip docks below it.
		/// </summary>
		private readonly GLSurface _surface;
		private readonly ToolStrip _statusToolStrip;
		private readonly ToolStripLabel _statusLabel;
		/// <summary>
		/// Restarted on every mouse move, so it only ticks after the pointer has rested for the
		/// interval; the tick raises ChartMouseHover for the last move.
		/// </summary>
		private readonly Timer _hoverTimer;

		/// <summary>
		/// Every visualizer of the chart; _activeVisualizers is the subset that was not
		/// IsBackground when it was added. Where both locks are taken, _visualizers is locked first
		/// and _activeVisualizers inside it.
		/// </summary>
		private readonly List<Visualizer> _visualizers = new List<Visualizer>();
		private readonly List<Visualizer> _activeVisualizers = new List<Visualizer>();
		private readonly EventedList<double> _zoomValues = new EventedList<double>();
		/// <summary>
		/// Group visibility by name, read and changed through ChartUtils.
		/// </summary>
		private readonly SortedList<string, bool> _groups = new SortedList<string, bool>();
		/// <summary>
		/// One QFont per Font; null is stored when creation failed, so that font is not tried
		/// again. The fonts are disposed with the context in Dispose.
		/// </summary>
		private readonly Dictionary<Font, QFont> _fonts = new Dictionary<Font, QFont>();
		private readonly Dictionary<Image, int> _textures = new Dictionary<Image, int>();
		/// <summary>
		/// Guards the three background-layer fields below. They are only ever replaced as whole
		/// objects under this lock, so readers copy the references and then use them outside it.
		/// </summary>
		private readonly object _layerSync = new object();

		// Background layer: everything not in the active list, sorted for drawing, plus the hit grid.
		private List<Visualizer> _backgroundLayer = new List<Visualizer>();
		/// <summary>
		/// Null when ChartBounds is missing or has no area; hit tests then scan the whole
		/// background list.
		/// </summary>
		private LayerManager _layerManager;
		/// <summary>
		/// Selectable background visualizers with empty Bounds; they belong to no grid cell, so
		/// GetVisualizers adds them to whichever cell is looked up.
		/// </summary>
		private List<Visualizer> _unboundedBackground = new List<Visualizer>();

		/// <summary>
		/// The Y axis is inverted by default; SetSourceAndChartBounds reuses these objects when
		/// they are Axis instances.
		/// </summary>
		private IAxis _axisX = new Axis();
		private IAxis _axisY = new Axis { Inverting = true };
		private Bounds _sourceBounds;
		private Bounds _chartBounds;
		private ChartPoint _defaultPoint;
		/// <summary>
		/// Screen points per Chart100 unit; SetZoom accepts only finite positive values.
		/// </summary>
		private double _zoom = 1;
		// Top-left corner of the visible area in ZoomedChart units.
		private double _viewX, _viewY;
		/// <summary>
		/// Null means the chart area is not filled and only BackColor shows.
		/// </summary>
		private BrushInfo _background;
		private PopupVisualizer _popupVisualizer = new PopupVisualizer();
		private string _inputAction;
		private bool _showHints = true;
		private bool _allowScroll = true;
		private bool _dontAddVisualizers;
		/// <summary>
		/// Number of open BeginUpdate calls; while it is positive, Change updates only set
		/// _backgroundUpdatePending instead of rebuilding.
		/// </summary>
		private int _updateCounter;
		private bool _backgroundUpdatePending;
		private bool _initialized;
		/// <summary>
		/// Both are used only by ClampView.
		/// </summary>
		private Padding _viewportLimitPadding = Padding.Empty;
		private bool _useSpecialUpdateViewport;

		/// <summary>
		/// Created in Initialize and used by Render and Dispose; the context is null before
		/// Initialize and after Dispose.
		/// </summary>
		private IGraphicsContext _context;
		private IWindowInfo _windowInfo;

		// Mouse state
		private Point _mouseDownLocation;
		/// <summary>
		/// Last surface point seen, used to compute per-move deltas for dragging and scrolling;
		/// StartDrag reloads it from the cursor.
		/// </summary>
		private Point _lastMouseLocation;
		private bool _leftButtonDown;
		/// <summary>
		/// True only while OnSurfaceMouseDown raises ChartMouseDown, so a StartDrag called from
		/// that handler knows the button is still held.
		/// </summary>
		private bool _inMouseDown;
		private bool _scrollMode;
		/// <summary>
		/// Set when a press only marks the end of a drag, when the motion becomes a scroll, or when
		/// a button-held drag moves, so no ChartMouseClick follows.
		/// </summary>
		private bool _suppressClick;
		private Visualizer _dragVisualizer;
		private Action<Visualizer> _onEndDrag;
		/// <summary>
		/// True when the drag ends on the next button release; false while a drag started without a
		/// held button waits for the next press.
		/// </summary>
		private bool _dragEndsOnMouseUp;
		private MouseEventArgs _hoverMouseArgs;

		#endregion

		#region Ctor

		/// <summary>
		/// The constructor only builds the child controls; the GL context is created later, in
		/// Initialize.
		/// </summary>
		public OpenGLChart()
		{
			_surface = new GLSurface(this) { Dock = DockStyle.Fill };
			_statusLabel = new ToolStripLabel();
			_statusToolStrip = new ToolStrip { Dock = DockStyle.Bottom, GripStyle = ToolStripGripStyle.Hidden };
			_statusToolStrip.Items.Add(_statusLabel);
			// The Fill surface is added before the Bottom strip: WinForms docks controls from the
			// end of the collection first, so the strip takes its row and the surface fills the
			// rest.
			Controls.Add(_surface);
			Controls.Add(_statusToolStrip);

			// Default hover delay of 500 ms, changed through MouseHoverTime.
			_hoverTimer = new Timer { Interval = 500 };
			_hoverTimer.Tick += OnHoverTimerTick;

			// Any edit of ZoomValues is reported as a change of the ZoomValues property.
			_zoomValues.AfterChanged += (s, e) => RaisePropertyChanged("ZoomValues");
		}

		#endregion

		#region Properties

		public IAxis AxisX
		{
			get { return _axisX; }
			set { _axisX = value; RaisePropertyChanged("AxisX"); }
		}

		public IAxis AxisY
		{
			get { return _axisY; }
			set { _axisY = value; RaisePropertyChanged("AxisY"); }
		}

		public bool AllowScroll
		{
			get { return _allowScroll; }
			set { _allowScroll = value; }
		}

		/// <summary>SourceBounds и ChartBounds задаются вместе через SetSourceAndChartBounds.</summary>
		public Bounds SourceBounds
		{
			get { return _sourceBounds; }
		}

		public Bounds ChartBounds
		{
			get { return _chartBounds; }
		}

		/// <summary>
		/// Масштаб (точек экрана на единицу Chart100). При смене центр видимой области остается на
		/// месте, регионы визуализаторов, зависящих от масштаба, пересчитываются.
		/// </summary>
		public double Zoom
		{
			get { return _zoom; }
			set { SetZoom(value, null); }
		}

		public EventedList<double> ZoomValues
		{
			get { return _zoomValues; }
		}

		public bool ShowHints
		{
			get { return _showHints; }
			set { _showHints = value; RaisePropertyChanged("ShowHints"); }
		}

		public int MouseHoverTime
		{
			get { return _hoverTimer.Interval; }
			// A Windows Forms Timer rejects intervals below 1, so smaller values become 1.
			set { _hoverTimer.Interval = Math.Max(1, value); }
		}

		/// <summary>Видимость групп по имени (Visualizer.GroupName); группы без записи видимы.</summary>
		public SortedList<string, bool> Groups
		{
			get { return _groups; }
		}

		public bool InInputMode
		{
			get { return !string.IsNullOrEmpty(_inputAction); }
		}

		/// <summary>Описание незаконченного ввода на графике; null — ввода нет.</summary>
		public string InputAction
		{
			get { return _inputAction; }
			set { _inputAction = value; RaisePropertyChanged("InputAction"); }
		}

		public ChartPoint DefaultPoint
		{
			get { return _defaultPoint; }
			set { _defaultPoint = value; }
		}

		public string StatusText
		{
			get { return _statusLabel.Text; }
			set
			{
				// From another thread the label is set through BeginInvoke once the handle exists;
				// before that it is set directly.
				if (InvokeRequired && IsHandleCreated)
				{
					BeginInvoke(new Action(() => _statusLabel.Text = value));
				}
				else
				{
					_statusLabel.Text = value;
				}
			}
		}

		public ToolStrip StatusToolStrip
		{
			get { return _statusToolStrip; }
		}

		public bool IsDrawBackground
		{
			get { return !ReferenceEquals(null, _background); }
		}

		/// <summary>Пока true, AddVisualizer (и SetChart визуализаторов) не добавляет их в график.</summary>
		public bool DontAddVisualizers
		{
			get { return _dontAddVisualizers; }
			set { _dontAddVisualizers = value; }
		}

		/// <summary>Все визуализаторы графика (блокировать при обходе из другого потока).</summary>
		public List<Visualizer> Visualizers
		{
			get { return _visualizers; }
		}

		/// <summary>Активные (рисуются поверх фона и перерисовываются сразу); подмножество Visualizers.</summary>
		public List<Visualizer> ActiveVisualizers
		{
			get { return _activeVisualizers; }
		}

		public PopupVisualizer PopupVisualizer
		{
			get { return _popupVisualizer; }
			set { _popupVisualizer = value; }
		}

		/// <summary>Кисть области графика (ChartBounds); вне её — BackColor.</summary>
		public BrushInfo Background
		{
			get { return _background; }
			set { _background = value; RaisePropertyChanged("Background"); Redraw(); }
		}

		public bool Initialized
		{
			get { return _initialized; }
		}

		public bool InScrollMode
		{
			get { return _scrollMode; }
		}

		public bool InUpdate
		{
			get { return _updateCounter > 0; }
		}

		/// <summary>
		/// Запас (в точках экрана) за границами графика, до которого можно прокручивать, когда
		/// UseSpecialUpdateViewport = true; отрицательные значения сужают область.
		/// </summary>
		public Padding ViewportLimitPadding
		{
			get { return _viewportLimitPadding; }
			set { _viewportLimitPadding = value; }
		}

		/// <summary>
		/// true — видимая область ограничена границами графика с запасом ViewportLimitPadding;
		/// false — ограничен только центр видимой области (он не уходит за границы графика).
		/// </summary>
		public bool UseSpecialUpdateViewport
		{
			get { return _useSpecialUpdateViewport; }
			set { _useSpecialUpdateViewport = value; }
		}

		/// <summary>
		/// The surface's client size rather than the control's, so the height of the status strip
		/// is excluded from the view.
		/// </summary>
		private Size ViewSize
		{
			get { return _surface.ClientSize; }
		}

		#endregion

		#region Initialize, fonts, textures

		/// <summary>Создает контекст OpenGL на поверхности графика (один раз).</summary>
		public void Initialize()
		{
			// Later calls do nothing, so Render can call this before every frame.
			if (_initialized) return;
			if (!_surface.IsHandleCreated)
			{
				// Reading Handle after CreateControl forces the native window to exist, because
				// the GL context is bound to it.
				_surface.CreateControl();
				// CreateControl does not create the handle of an invisible control.
				var handle = _surface.Handle;
			}
			// The context is made current at once so LoadAll can load the GL entry points for it.
			_windowInfo = CreateWindowInfo(_surface.Handle);
			_context = new GraphicsContext(GraphicsMode.Default, _windowInfo);
			_context.MakeCurrent(_windowInfo);
			((IGraphicsContextInternal)_context).LoadAll();
			_initialized = true;
			RaisePropertyChanged("Initialized");
			// Redraw requests the first paint now that drawing is possible.
			Redraw();
		}

		/// <summary>
		/// Под Mono окно X11 берется у XplatUIX11 (дисплей, экран, корневое окно читаются отражением,
		/// как это делает GLControl); под Windows — по HWND.
		/// </summary>
		private static IWindowInfo CreateWindowInfo(IntPtr handle)
		{
			// On Windows the HWND is enough; elsewhere the X11 display, screen and root window of
			// the Mono WinForms backend are needed as well.
			if (Configuration.RunningOnWindows)
			{
				return Utilities.CreateWindowsWindowInfo(handle);
			}
			// Type.GetType returns null instead of throwing when that backend is not loaded, and
			// this is reported as PlatformNotSupportedException.
			Type xplatui = Type.GetType("System.Windows.Forms.XplatUIX11, System.Windows.Forms");
			if (ReferenceEquals(null, xplatui))
			{
				throw new PlatformNotSupportedException("System.Windows.Forms.XplatUIX11 не найден");
			}
			const BindingFlags flags = BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;
			IntPtr display = (IntPtr)xplatui.GetField("DisplayHandle", flags).GetValue(null);
			IntPtr root = (IntPtr)xplatui.GetField("RootWindow", flags).GetValue(null);
			int screen = (int)xplatui.GetField("ScreenNo", flags).GetValue(null);
			return Utilities.CreateX11WindowInfo(display, screen, handle, root, IntPtr.Zero);
		}

		/// <summary>Шрифт OpenGL для шрифта System.Drawing (создается один раз на шрифт).</summary>
		public QFont GetQFont(Font font)
		{
			// A null font gives null; callers must handle a null QFont, which is also cached when
			// creation fails.
			if (ReferenceEquals(null, font)) return null;
			lock (_fonts)
			{
				QFont qfont;
				// Lookups and creation happen under one lock, so two threads cannot create the
				// same font twice.
				if (!_fonts.TryGetValue(font, out qfont))
				{
					try
					{
						qfont = new QFont(font);
					}
					catch (Exception error)
					{
						Utils.Log.Add(error);
						qfont = null;
					}
					_fonts[font] = qfont;
				}
				return qfont;
			}
		}

		public void CreateAllFonts(List<Font> fonts)
		{
			if (ReferenceEquals(null, fonts)) return;
			for (int i = 0; i < fonts.Count; i++)
			{
				GetQFont(fonts[i]);
			}
		}

		/// <summary>Текстура изображения (создается при первом запросе во время отрисовки); -1 — нет.</summary>
		public int GetTexture(Image image)
		{
			// Returns -1 for a null image and before Initialize, since there is no GL context to
			// create a texture in; otherwise the texture is created on the first request and
			// cached per Image.
			if (ReferenceEquals(null, image) || !_initialized) return -1;
			lock (_textures)
			{
				int texture;
				if (!_textures.TryGetValue(image, out texture))
				{
					texture = OpenGLPainter.CreateTexture(image);
					_textures[image] = texture;
				}
				return texture;
			}
		}

		#endregion

		#region Visualizers

		public void AddVisualizer(Visualizer visualizer, bool update = true)
		{
			// Duplicates are skipped, and IsBackground is read only here: a visualizer that later
			// changes that flag stays on the list it was put in. Its children are then added
			// recursively with update false, so only the owner triggers a refresh.
			if (_dontAddVisualizers || ReferenceEquals(null, visualizer)) return;
			bool background;
			lock (_visualizers)
			{
				if (!_visualizers.Contains(visualizer))
				{
					_visualizers.Add(visualizer);
				}
				background = visualizer.IsBackground;
				if (!background)
				{
					lock (_activeVisualizers)
					{
						if (!_activeVisualizers.Contains(visualizer)) _activeVisualizers.Add(visualizer);
					}
				}
			}
			// Дочерние (подписи, стрелки) входят в график вместе с владельцем.
			for (int i = 0; i < visualizer.Childs.Count; i++) AddVisualizer(visualizer.Childs[i], false);
			// SetChart is called only when the visualizer belongs to another chart or to none.
			if (!ReferenceEquals(visualizer.Chart, this))
			{
				visualizer.SetChart(this, false, false, false, false);
			}
			// A background visualizer needs a rebuild of the layer snapshot; an active one only
			// needs a redraw, because active visualizers are painted from the live list.
			if (update)
			{
				if (background) StartBackgroundUpdate(UpdateBackgroundReason.Change);
				else Redraw();
			}
		}

		public void RemoveVisualizer(Visualizer visualizer, bool update = true)
		{
			if (ReferenceEquals(null, visualizer)) return;
			bool removed, wasActive;
			lock (_visualizers)
			{
				// Both removals happen under the locks, so painting and hit tests never see it in
				// only one of the lists.
				removed = _visualizers.Remove(visualizer);
				lock (_activeVisualizers)
				{
					wasActive = _activeVisualizers.Remove(visualizer);
				}
			}
			// If it was being dragged, the drag state is dropped without calling EndDrag or the
			// onEndDrag callback.
			if (ReferenceEquals(_dragVisualizer, visualizer))
			{
				_dragVisualizer = null;
				_onEndDrag = null;
			}
			if (update && (removed || wasActive))
			{
				if (!wasActive) StartBackgroundUpdate(UpdateBackgroundReason.Change);
				else Redraw();
			}
		}

		/// <summary>
		/// Удаляет все визуализаторы. resetChart — отвязать их от графика (Chart = null) и сбросить
		/// фоновый слой и сетку выбора.
		/// </summary>
		public void RemoveAllVisualizers(bool update = true, bool resetChart = true)
		{
			List<Visualizer> removed;
			lock (_visualizers)
			{
				// The list is copied before clearing so that SetChart(null) can run outside the
				// locks.
				removed = new List<Visualizer>(_visualizers);
				_visualizers.Clear();
				lock (_activeVisualizers)
				{
					_activeVisualizers.Clear();
				}
			}
			_dragVisualizer = null;
			_onEndDrag = null;
			// resetChart also clears the layer at once, so painting and hit tests stop seeing
			// removed visualizers even when update is false or a batch is open.
			if (resetChart)
			{
				for (int i = 0; i < removed.Count; i++)
				{
					if (ReferenceEquals(removed[i].Chart, this))
					{
						removed[i].SetChart(null, false, false, false, false);
					}
				}
				lock (_layerSync)
				{
					_backgroundLayer = new List<Visualizer>();
					_unboundedBackground = new List<Visualizer>();
					_layerManager = null;
				}
			}
			if (update) StartBackgroundUpdate(UpdateBackgroundReason.Change);
		}

		public void AddRange(List<Visualizer> visualizers, bool raisePropertyChangedEvent = true)
		{
			if (ReferenceEquals(null, visualizers) || _dontAddVisualizers) return;
			// Дочерние (подписи, стрелки) входят в график вместе с владельцами.
			visualizers = new List<Visualizer>(visualizers);
			// The caller's list is copied, and Count is re-read on every pass, so grandchildren
			// are added as well: [A] where A has child B and B has child C becomes [A, B, C].
			for (int i = 0; i < visualizers.Count; i++) if (!ReferenceEquals(null, visualizers[i])) visualizers.AddRange(visualizers[i].Childs);
			var toAttach = new List<Visualizer>();
			lock (_visualizers)
			{
				// The set makes duplicates in the input, and visualizers already in the chart, get
				// skipped with constant-time checks.
				var present = new HashSet<Visualizer>(_visualizers);
				lock (_activeVisualizers)
				{
					for (int i = 0; i < visualizers.Count; i++)
					{
						var v = visualizers[i];
						if (ReferenceEquals(null, v) || !present.Add(v)) continue;
						_visualizers.Add(v);
						if (!v.IsBackground && !_activeVisualizers.Contains(v)) _activeVisualizers.Add(v);
						if (!ReferenceEquals(v.Chart, this)) toAttach.Add(v);
					}
				}
			}
			// Attaching happens outside the locks because SetChart and GetRegions may call back
			// into the chart.
			for (int i = 0; i < toAttach.Count; i++)
			{
				toAttach[i].SetChart(this, false, false, false, false);
				toAttach[i].GetRegions(); // регионы, посчитанные без графика, пусты
			}
			// raisePropertyChangedEvent only decides whether the background is rebuilt here; no
			// PropertyChanged event is raised.
			if (raisePropertyChangedEvent) StartBackgroundUpdate(UpdateBackgroundReason.Change);
		}

		public List<Visualizer> GetVisualizersByTargetObject(object targetObject)
		{
			var res = new List<Visualizer>();
			if (ReferenceEquals(null, targetObject)) return res;
			lock (_visualizers)
			{
				for (int i = 0; i < _visualizers.Count; i++)
				{
					// Matches by reference, so an equal but different target object is not found.
					if (ReferenceEquals(_visualizers[i].TargetObject, targetObject)) res.Add(_visualizers[i]);
				}
			}
			return res;
		}

		/// <summary>
		/// Визуализаторы под точкой (Chart100), верхние первыми: сначала активные, затем фоновые
		/// (фоновые ищутся через сетку LayerManager).
		/// </summary>
		public List<Visualizer> GetVisualizers(double x, double y)
		{
			var res = new List<Visualizer>();
			// x and y are Chart100 values; the region tests take floats.
			float fx = (float)x, fy = (float)y;
			List<Visualizer> active;
			lock (_activeVisualizers)
			{
				// The active list is copied under its lock and sorted on the copy, so the shared
				// list keeps its own order.
				active = new List<Visualizer>(_activeVisualizers);
			}
			Visualizer.SortVisualizers(active);
			Visualizer.GetVisualizers(res, fx, fy, active);

			List<Visualizer> background;
			List<Visualizer> unbounded;
			LayerManager layerManager;
			// Only the references are taken under the lock; the swapped-out objects are never
			// changed, so they can be read afterwards.
			lock (_layerSync)
			{
				background = _backgroundLayer;
				unbounded = _unboundedBackground;
				layerManager = _layerManager;
			}
			// A visualizer that is active but still in an older background snapshot is reported
			// once, from the active part.
			var activeSet = new HashSet<Visualizer>(active);
			var found = new List<Visualizer>();
			// With no grid, or when GetAgent returns no cell for the point, every background
			// visualizer is tested.
			ChartArea area = ReferenceEquals(null, layerManager) ? null : layerManager.GetAgent(x, y);
			if (!ReferenceEquals(null, area))
			{
				List<Visualizer> cell;
				lock (area.Visualizers)
				{
					cell = new List<Visualizer>(area.Visualizers);
				}
				// Items without bounds are not in the grid cells, so they are checked together
				// with the cell and kept in drawing order.
				if (unbounded.Count > 0)
				{
					cell.AddRange(unbounded);
					Visualizer.SortVisualizers(cell);
				}
				// Only the visualizers of the cell under the point are tested, which keeps hit
				// tests cheap on large charts.
				Visualizer.GetVisualizers(found, fx, fy, cell);
			}
			else
			{
				Visualizer.GetVisualizers(found, fx, fy, background);
			}
			for (int i = 0; i < found.Count; i++)
			{
				if (!activeSet.Contains(found[i])) res.Add(found[i]);
			}
			return res;
		}

		#endregion

		#region Groups

		public bool GetGroupVisible(string groupName)
		{
			return ChartUtils.GetGroupVisible(this, groupName);
		}

		public void SetGroupVisible(string groupName, bool visible)
		{
			bool redrawBackground, redrawActive;
			// ChartUtils reports which layer the group affected: background changes need a
			// rebuild, active ones only a redraw.
			ChartUtils.SetGroupVisible(this, groupName, visible, out redrawBackground, out redrawActive);
			if (redrawBackground) StartBackgroundUpdate(UpdateBackgroundReason.Change);
			else if (redrawActive) Redraw();
		}

		public void ToggleGroupVisible(string groupName)
		{
			SetGroupVisible(groupName, !GetGroupVisible(groupName));
		}

		/// <summary>Применяет Groups ко всем фоновым визуализаторам.</summary>
		public void ApplyAllGroupsVisibility(bool update = true)
		{
			ChartUtils.ApplyAllGroupsVisibility(this);
			if (update) StartBackgroundUpdate(UpdateBackgroundReason.Change);
		}

		#endregion

		#region View area, zoom, scroll

		/// <summary>
		/// Задает границы данных (Source) и графика (Chart100): оси X и Y отображают одни на другие,
		/// ось Y перевернута (значения растут вверх, экран — вниз). defaultPoint — точка, к которой
		/// возвращает ScrollToDefault.
		/// </summary>
		public void SetSourceAndChartBounds(Bounds sourceBounds, Bounds chartBounds, ChartPoint defaultPoint = null)
		{
			// Both bounds are required; defaultPoint may be null, and ScrollToDefault then centres
			// on ChartBounds.
			if (ReferenceEquals(null, sourceBounds)) throw new ArgumentNullException("sourceBounds");
			if (ReferenceEquals(null, chartBounds)) throw new ArgumentNullException("chartBounds");
			_sourceBounds = sourceBounds;
			_chartBounds = chartBounds;
			_defaultPoint = defaultPoint;
			// A custom IAxis that is not an Axis is replaced by a new Axis here; the Y replacement
			// gets Inverting set.
			var axisX = _axisX as Axis ?? new Axis();
			axisX.IntervalOfValues = new Interval(sourceBounds.MinX, sourceBounds.Width);
			axisX.IntervalOfChartValues = new Interval(chartBounds.MinX, chartBounds.Width);
			var axisY = _axisY as Axis ?? new Axis { Inverting = true };
			axisY.IntervalOfValues = new Interval(sourceBounds.MinY, sourceBounds.Height);
			axisY.IntervalOfChartValues = new Interval(chartBounds.MinY, chartBounds.Height);
			_axisX = axisX;
			_axisY = axisY;
			RaisePropertyChanged("SourceBounds");
			// The view is clamped before the rebuild so that the grid and the first paint use the
			// new bounds.
			ClampView();
			StartBackgroundUpdate(UpdateBackgroundReason.Change);
		}

		/// <summary>Видимая область в ZoomedChart (с текущим масштабом).</summary>
		public ChartRectangle GetViewArea()
		{
			var size = ViewSize;
			// Example: view corner (100, 50), surface 800x600 and zoom 2 give 100..900 by 50..650
			// in ZoomedChart, which is 50..450 by 25..325 in Chart100.
			return new ChartRectangle(ChartUnit.ZoomedChart, _viewX, _viewY, _viewX + size.Width, _viewY + size.Height, _zoom);
		}

		/// <summary>
		/// Область буфера отрисовки; рисование идет прямо в окно, поэтому она совпадает с видимой, и
		/// Panel — это точки клиентской области.
		/// </summary>
		public ChartRectangle GetBufferArea()
		{
			return GetViewArea();
		}

		/// <summary>
		/// Сдвигает видимую область: point (любые единицы) становится её центром (isCenterPoint) или
		/// левым верхним углом. forceUpdateBufferArea — перестроить и фоновый слой.
		/// </summary>
		public void SetViewArea(ChartPoint point, ChangeShowBoundsReason reason, bool isCenterPoint = false, bool forceUpdateBufferArea = false)
		{
			if (ReferenceEquals(null, point)) return;
			// Example: centre point (300, 200) in Chart100 at zoom 2 becomes (600, 400); with an
			// 800x600 surface the view corner is set to (200, 100).
			var p = this.Convert(ChartUnit.ZoomedChart, point);
			var size = ViewSize;
			_viewX = isCenterPoint ? p.X - size.Width / 2.0 : p.X;
			_viewY = isCenterPoint ? p.Y - size.Height / 2.0 : p.Y;
			ClampView();
			OnViewAreaChanged();
			// Shift only redraws, because the background layer does not depend on the view
			// position.
			if (forceUpdateBufferArea) StartBackgroundUpdate(UpdateBackgroundReason.Shift);
		}

		public void ChangeScrollOnDxDy(int dx, int dy)
		{
			// dx and dy are in zoomed points; positive values move the view right and down, so the
			// content moves left and up.
			if (!_allowScroll) return;
			_viewX += dx;
			_viewY += dy;
			ClampView();
			OnViewAreaChanged();
		}

		public void ScrollToDefault()
		{
			if (!ReferenceEquals(null, _defaultPoint))
			{
				SetViewArea(_defaultPoint, ChangeShowBoundsReason.Manual, true);
			}
			else if (!ReferenceEquals(null, _chartBounds))
			{
				var c = _chartBounds.GetCenterPoint();
				SetViewArea(new ChartPoint(ChartUnit.Chart100, c.X, c.Y), ChangeShowBoundsReason.Manual, true);
			}
		}

		/// <summary>
		/// Вписывает ChartBounds в окно: наибольший масштаб из ZoomValues, при котором график
		/// помещается (или точный, если ZoomValues пуст), и центр графика в центре окна.
		/// </summary>
		public void Fit()
		{
			// Nothing happens without a chart area or before the surface has a size, which also
			// avoids division by zero.
			if (ReferenceEquals(null, _chartBounds) || _chartBounds.Width <= 0 || _chartBounds.Height <= 0) return;
			var size = ViewSize;
			if (size.Width <= 0 || size.Height <= 0) return;
			// Example: chart 1000x500 on an 800x600 surface gives min(0.8, 1.2) = 0.8.
			double zoom = Math.Min(size.Width / _chartBounds.Width, size.Height / _chartBounds.Height);
			// With ZoomValues {0.5, 1, 2} the largest value not above 0.8 is 0.5; when every value
			// is too large, the smallest is used.
			if (_zoomValues.Count > 0)
			{
				var values = new List<double>(_zoomValues.List);
				values.Sort();
				double fit = values[0];
				for (int i = 0; i < values.Count; i++)
				{
					if (values[i] <= zoom) fit = values[i];
				}
				zoom = fit;
			}
			var c = _chartBounds.GetCenterPoint();
			// The zoom is set before centring, because the centre point is converted with the new
			// zoom.
			SetZoom(zoom, null);
			SetViewArea(new ChartPoint(ChartUnit.Chart100, c.X, c.Y), ChangeShowBoundsReason.Zoom, true);
		}

		/// <summary>Меняет масштаб, оставляя на месте точку anchor (Panel); null — центр окна.</summary>
		private void SetZoom(double zoom, Point? anchor)
		{
			// The parameter name matches the Zoom setter, which calls this method.
			if (double.IsNaN(zoom) || double.IsInfinity(zoom) || zoom <= 0) throw new ArgumentOutOfRangeException("value");
			// An equal value returns without any recalculation, events or redraw.
			if (zoom.Equals(_zoom)) return;
			var size = ViewSize;
			double ax = anchor.HasValue ? anchor.Value.X : size.Width / 2.0;
			double ay = anchor.HasValue ? anchor.Value.Y : size.Height / 2.0;
			// The Chart100 point under the anchor is kept at that anchor. Example: view (100, 0),
			// zoom 1, anchor (400, 300) gives point (500, 300); at zoom 2 the view becomes (600,
			// 300), and 1000 - 600 = 400 keeps it under the cursor.
			double cx = (_viewX + ax) / _zoom, cy = (_viewY + ay) / _zoom;
			_zoom = zoom;
			_viewX = cx * _zoom - ax;
			_viewY = cy * _zoom - ay;
			ClampView();
			List<Visualizer> all;
			lock (_visualizers)
			{
				all = new List<Visualizer>(_visualizers);
			}
			// Regions are recalculated for every visualizer and for the popup, since ChartUtils
			// may make them depend on zoom.
			ChartUtils.UpdateVisualizersRegions(all);
			if (!ReferenceEquals(null, _popupVisualizer) && ReferenceEquals(_popupVisualizer.Chart, this))
			{
				_popupVisualizer.GetRegions(true);
			}
			RaisePropertyChanged("Zoom");
			// The grid cells are sized in zoomed points, so a zoom change requires a full rebuild
			// of the layer.
			StartBackgroundUpdate(UpdateBackgroundReason.Change);
			OnViewAreaChanged();
		}

		/// <summary>Шаг масштаба по ZoomValues (следующее большее или меньшее значение).</summary>
		private void StepZoom(bool zoomIn, Point anchor)
		{
			double zoom;
			if (_zoomValues.Count == 0)
			{
				// Without ZoomValues each step is a factor of 1.25: 1 becomes 1.25 when zooming in
				// and 0.8 when zooming out.
				zoom = zoomIn ? _zoom * 1.25 : _zoom / 1.25;
			}
			else
			{
				var values = new List<double>(_zoomValues.List);
				values.Sort();
				zoom = _zoom;
				if (zoomIn)
				{
					// The next listed value must differ from the current one by more than a
					// relative 1e-6, so a value equal to the current zoom up to rounding is passed
					// over. At either end of the list the zoom stays the same, and SetZoom then
					// returns early.
					for (int i = 0; i < values.Count; i++)
						if (values[i] > _zoom * 1.000001) { zoom = values[i]; break; }
				}
				else
				{
					for (int i = values.Count - 1; i >= 0; i--)
						if (values[i] < _zoom / 1.000001) { zoom = values[i]; break; }
				}
			}
			SetZoom(zoom, anchor);
		}

		private void ClampView()
		{
			// Without ChartBounds the view may be anywhere.
			if (ReferenceEquals(null, _chartBounds)) return;
			var size = ViewSize;
			double minX = _chartBounds.MinX * _zoom, maxX = _chartBounds.MaxX * _zoom;
			double minY = _chartBounds.MinY * _zoom, maxY = _chartBounds.MaxY * _zoom;
			// Special mode keeps the whole window inside the padded bounds; the default mode only
			// keeps the window centre inside the bounds.
			if (_useSpecialUpdateViewport)
			{
				_viewX = ClampRange(_viewX, size.Width, minX - _viewportLimitPadding.Left, maxX + _viewportLimitPadding.Right);
				_viewY = ClampRange(_viewY, size.Height, minY - _viewportLimitPadding.Top, maxY + _viewportLimitPadding.Bottom);
			}
			else
			{
				// Example: bounds 0..1000, width 800 and viewX -600 put the centre at -200; it is
				// clamped to 0, so viewX becomes -400.
				_viewX = Math.Min(Math.Max(_viewX + size.Width / 2.0, minX), maxX) - size.Width / 2.0;
				_viewY = Math.Min(Math.Max(_viewY + size.Height / 2.0, minY), maxY) - size.Height / 2.0;
			}
		}

		private static double ClampRange(double start, double length, double min, double max)
		{
			// A window as wide as the allowed range or wider is centred on it: range 0..1000 with
			// length 1200 gives -100. Otherwise, with start 300 and length 800, the result is
			// min(300, 200) = 200.
			if (max - min <= length) return (min + max - length) / 2;
			return Math.Min(Math.Max(start, min), max - length);
		}

		private void OnViewAreaChanged()
		{
			var handler = ViewAreaChanged;
			if (!ReferenceEquals(null, handler)) handler(this, EventArgs.Empty);
			Redraw();
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			// Clamping uses the new surface size; a resize never triggers a background rebuild.
			ClampView();
			Redraw();
		}

		#endregion

		#region Drag

		/// <summary>
		/// Перетаскивание визуализатора мышью: Move получает сдвиг в Chart100. Начатое при нажатой
		/// левой кнопке заканчивается её отпусканием, иначе — следующим щелчком. onEndDrag получает
		/// визуализатор по окончании.
		/// </summary>
		public void StartDrag(Visualizer dragVisualizer, Action<Visualizer> onEndDrag = null)
		{
			// A drag already running is finished first, so its callback runs. An ending on button
			// release is chosen only when this call comes from within mouse-down handling with the
			// left button, as happens for the automatic drag.
			if (!ReferenceEquals(null, _dragVisualizer)) EndDrag();
			if (ReferenceEquals(null, dragVisualizer)) return;
			_dragVisualizer = dragVisualizer;
			_onEndDrag = onEndDrag;
			_dragEndsOnMouseUp = _inMouseDown && _leftButtonDown;
			// The cursor position is reloaded so that the first Move delta starts from where the
			// drag began.
			_lastMouseLocation = _surface.PointToClient(Control.MousePosition);
			_dragVisualizer.StartDrag();
		}

		public void EndDrag()
		{
			var v = _dragVisualizer;
			var onEndDrag = _onEndDrag;
			// The state is cleared before calling out, so a StartDrag made from onEndDrag is not
			// undone; exceptions from either call are logged.
			_dragVisualizer = null;
			_onEndDrag = null;
			if (ReferenceEquals(null, v)) return;
			try
			{
				v.EndDrag(true);
				if (!ReferenceEquals(null, onEndDrag)) onEndDrag(v);
			}
			catch (Exception error)
			{
				Utils.Log.Add(error);
			}
			Redraw();
		}

		#endregion

		#region Update

		public void BeginUpdate()
		{
			// Interlocked allows batches to be opened from several threads.
			System.Threading.Interlocked.Increment(ref _updateCounter);
		}

		/// <summary>
		/// Закрывает BeginUpdate; на последнем — при update перестраивает фон и перерисовывает, а
		/// отложенное за время пакета фоновое обновление выполняет в любом случае.
		/// </summary>
		public void EndUpdate(bool update = true)
		{
			// Only the call that brings the counter to zero or below goes on.
			if (System.Threading.Interlocked.Decrement(ref _updateCounter) > 0) return;
			// Resetting to 0 keeps an extra EndUpdate from leaving the counter negative.
			_updateCounter = 0;
			if (update || _backgroundUpdatePending)
			{
				StartBackgroundUpdate(UpdateBackgroundReason.Change);
			}
		}

		/// <summary>
		/// Change — перестроить фоновый слой (состав, порядок, сетку выбора) и перерисовать;
		/// Shift — только перерисовать (изменилась видимая область).
		/// </summary>
		public void StartBackgroundUpdate(UpdateBackgroundReason reason = UpdateBackgroundReason.Change)
		{
			// During a batch a Shift is dropped without a redraw and a Change is only remembered;
			// after the batch, EndUpdate or any later call performs it.
			if (InUpdate)
			{
				if (reason == UpdateBackgroundReason.Change) _backgroundUpdatePending = true;
				return;
			}
			// A pending Change is done even when a Shift triggers this call.
			if (reason == UpdateBackgroundReason.Change || _backgroundUpdatePending)
			{
				_backgroundUpdatePending = false;
				RebuildBackgroundLayer();
			}
			Redraw();
		}

		/// <summary>Перерисовать (активные визуализаторы изменились).</summary>
		public void UpdateRegions()
		{
			// Inside a batch nothing is redrawn here; EndUpdate redraws unless update is false and
			// no Change is pending.
			if (InUpdate) return;
			Redraw();
		}

		public void UpdateRegions(IList<IRegion> regions)
		{
			UpdateRegions();
		}

		private void RebuildBackgroundLayer()
		{
			// The layer is built outside _layerSync and swapped in at the end, so painting and hit
			// tests never see a half-built layer. Every visualizer that is not on the active list
			// counts as background.
			List<Visualizer> background;
			lock (_visualizers)
			{
				HashSet<Visualizer> active;
				lock (_activeVisualizers)
				{
					active = new HashSet<Visualizer>(_activeVisualizers);
				}
				background = new List<Visualizer>(_visualizers.Count);
				for (int i = 0; i < _visualizers.Count; i++)
				{
					if (!active.Contains(_visualizers[i])) background.Add(_visualizers[i]);
				}
			}
			Visualizer.SortVisualizers(background);

			// Visualizers with empty bounds are collected before the grid is filled, and only the
			// selectable ones are kept when the layer is swapped in.
			var unbounded = background.FindAll(v => v.Bounds.IsEmpty);
			LayerManager layerManager = null;
			// The grid needs a chart area of positive size to divide into cells.
			if (!ReferenceEquals(null, _chartBounds) && _chartBounds.Width > 0 && _chartBounds.Height > 0)
			{
				layerManager = CreateLayerManager();
				for (int i = 0; i < background.Count; i++)
				{
					// Only selectable visualizers go into cells, so hit tests in the grid cannot
					// return the others.
					if (background[i].CanSelect) layerManager.AddVisualizer(background[i], true);
				}
				// Cells are filled in drawing order, so the hit test finds the topmost item first.
			}
			lock (_layerSync)
			{
				_backgroundLayer = background;
				_unboundedBackground = unbounded.FindAll(v => v.CanSelect);
				_layerManager = layerManager;
			}
		}

		/// <summary>Сетка ячеек над ChartBounds (не более 64x64, ячейка не меньше 256 точек).</summary>
		private LayerManager CreateLayerManager()
		{
			// Cells cover ChartBounds in ZoomedChart units from its scaled top-left corner. With
			// width 2000 and height 600 at the current zoom, 8x3 cells of 250x200 points are made.
			double width = _chartBounds.Width * _zoom, height = _chartBounds.Height * _zoom;
			int cols = (int)Math.Max(1, Math.Min(LayerGridMaxCells, Math.Ceiling(width / LayerGridMinCellSize)));
			int rows = (int)Math.Max(1, Math.Min(LayerGridMaxCells, Math.Ceiling(height / LayerGridMinCellSize)));
			double cw = width / cols, ch = height / rows;
			double x0 = _chartBounds.MinX * _zoom, y0 = _chartBounds.MinY * _zoom;
			var agents = new ChartArea[rows, cols];
			for (int r = 0; r < rows; r++)
			{
				for (int c = 0; c < cols; c++)
				{
					agents[r, c] = new ChartArea(this, _zoom, new ChartRectangle(ChartUnit.ZoomedChart,
						x0 + c * cw, y0 + r * ch, x0 + (c + 1) * cw, y0 + (r + 1) * ch, _zoom));
				}
			}
			// The grid holds the zoom it was built for, which is why SetZoom rebuilds it.
			return new LayerManager { Agents = agents, Zoom = _zoom, CheckCanSelect = true };
		}

		private void Redraw()
		{
			// Redraw only invalidates the surface; painting happens later in GLSurface.OnPaint
			// through Render.
			if (!IsHandleCreated || IsDisposed) return;
			if (InvokeRequired)
			{
				// Calls from other threads are marshalled with BeginInvoke, and any exception it
				// throws is ignored.
				try { BeginInvoke(new Action(() => _surface.Invalidate())); }
				catch (Exception) { }
				return;
			}
			_surface.Invalidate();
		}

		#endregion

		#region Painting

		/// <summary>Рисует график: фон, фоновый слой, активные визуализаторы.</summary>
		internal void Render()
		{
			// The context is created on the first paint; a failure is logged, the frame is skipped
			// and the next paint tries again.
			if (!_initialized)
			{
				try
				{
					Initialize();
				}
				catch (Exception error)
				{
					Utils.Log.Add(error);
					return;
				}
			}
			// Another context may have been made current since the last frame.
			if (!_context.IsCurrent) _context.MakeCurrent(_windowInfo);
			var size = ViewSize;
			// A viewport and an ortho range of at least 1 point avoid an empty projection while
			// the surface has no size.
			GL.Viewport(0, 0, Math.Max(1, size.Width), Math.Max(1, size.Height));
			GL.MatrixMode(MatrixMode.Projection);
			GL.LoadIdentity();
			// Top 0 and bottom at the height make y grow downward, one unit per point, matching
			// Panel coordinates.
			GL.Ortho(0, Math.Max(1, size.Width), Math.Max(1, size.Height), 0, -1, 1);
			GL.MatrixMode(MatrixMode.Modelview);
			GL.LoadIdentity();
			GL.Disable(EnableCap.DepthTest);
			GL.Disable(EnableCap.CullFace);
			// Standard alpha blending, so colours with transparency mix with what is already
			// drawn.
			GL.Enable(EnableCap.Blend);
			GL.BlendFunc(BlendingFactorSrc.SrcAlpha, BlendingFactorDest.OneMinusSrcAlpha);
			GL.ClearColor(BackColor);
			GL.Clear(ClearBufferMask.ColorBufferBit);

			// In the fixed pipeline the later call applies first, so a Chart100 point p lands at p
			// * zoom - view: (300, 200) at zoom 2 with view (200, 100) is drawn at (400, 300).
			GL.Translate(-_viewX, -_viewY, 0);
			GL.Scale(_zoom, _zoom, 1);

			if (!ReferenceEquals(null, _background) && !ReferenceEquals(null, _chartBounds))
			{
				// The background brush fills only ChartBounds; the rest keeps the cleared
				// BackColor.
				OpenGLPainter.FillRectangle(_chartBounds.ToRectangleF(), _background);
			}

			// The visible area in Chart100, used to skip visualizers whose bounds lie outside it.
			var view = new RectangleF((float)(_viewX / _zoom), (float)(_viewY / _zoom),
				(float)(size.Width / _zoom), (float)(size.Height / _zoom));
			List<Visualizer> active;
			lock (_activeVisualizers)
			{
				active = new List<Visualizer>(_activeVisualizers);
			}
			Visualizer.SortVisualizers(active);
			var activeSet = new HashSet<Visualizer>(active);
			List<Visualizer> background;
			lock (_layerSync)
			{
				background = _backgroundLayer;
			}
			// Background first and active on top; active visualizers are skipped in the snapshot,
			// which may still hold them.
			PaintList(background, view, activeSet);
			PaintList(active, view, null);
			// The popup is drawn last, above everything, unless it is an active visualizer already
			// painted.
			if (!ReferenceEquals(null, _popupVisualizer) && ReferenceEquals(_popupVisualizer.Chart, this) && !activeSet.Contains(_popupVisualizer)
				&& _popupVisualizer.Visible)
			{
				_popupVisualizer.OpenGLPaint();
			}
			// Nothing appears on screen until the buffers are swapped.
			_context.SwapBuffers();
		}

		private void PaintList(List<Visualizer> list, RectangleF view, HashSet<Visualizer> skip)
		{
			// prev is the last visualizer actually painted, while the next argument is the raw
			// next list item, even one that gets skipped.
			Visualizer prev = null;
			for (int i = 0; i < list.Count; i++)
			{
				var v = list[i];
				if (!ReferenceEquals(null, skip) && skip.Contains(v)) continue;
				if (!v.Visible || !v.IsVisibleOnZoom(_zoom)) continue;
				// Visualizers with empty bounds are never culled by the view.
				if (!v.Bounds.IsEmpty && !v.Bounds.IntersectsWith(view)) continue;
				v.OpenGLPaint(prev, i + 1 < list.Count ? list[i + 1] : null);
				prev = v;
			}
		}

		#endregion

		#region Mouse and keys

		private ChartMouseEventArgs CreateMouseEventArgs(EventArgs source, Point location, MouseButtons buttons)
		{
			// Panel points plus the view corner give ZoomedChart; dividing by zoom gives Chart100.
			// With view (200, 100) and zoom 2, point (50, 50) becomes (250, 150) and then (125,
			// 75).
			double xz = location.X + _viewX, yz = location.Y + _viewY;
			List<Visualizer> visualizers;
			try
			{
				// A failing hit test still yields event arguments, with an empty visualizer list.
				visualizers = GetVisualizers(xz / _zoom, yz / _zoom);
			}
			catch (Exception error)
			{
				Utils.Log.Add(error);
				visualizers = new List<Visualizer>();
			}
			return new ChartMouseEventArgs(source, location, _surface.PointToScreen(location), this,
				location.X, location.Y, xz, yz, ConvertButtons(buttons), visualizers);
		}

		private static ChartMouseButtons ConvertButtons(MouseButtons buttons)
		{
			var res = ChartMouseButtons.None;
			if ((buttons & MouseButtons.Left) != 0) res |= ChartMouseButtons.Left;
			if ((buttons & MouseButtons.Right) != 0) res |= ChartMouseButtons.Right;
			if ((buttons & MouseButtons.Middle) != 0) res |= ChartMouseButtons.Middle;
			if ((buttons & MouseButtons.XButton1) != 0) res |= ChartMouseButtons.XButton1;
			if ((buttons & MouseButtons.XButton2) != 0) res |= ChartMouseButtons.XButton2;
			return res;
		}

		private void Raise(EventHandler<ChartMouseEventArgs> handler, ChartMouseEventArgs e)
		{
			if (ReferenceEquals(null, handler)) return;
			// Handler exceptions are logged so that mouse processing goes on.
			try
			{
				handler(this, e);
			}
			catch (Exception error)
			{
				Utils.Log.Add(error);
			}
		}

		internal void OnSurfaceMouseDown(MouseEventArgs e)
		{
			// Focus lets the surface receive the key events the chart forwards.
			_surface.Focus();
			_hoverTimer.Stop();
			_mouseDownLocation = _lastMouseLocation = e.Location;
			_suppressClick = false;
			_leftButtonDown = e.Button == MouseButtons.Left;
			// A drag started without a held button: this press only switches it to end on the
			// coming release, and ChartMouseDown is not raised.
			if (!ReferenceEquals(null, _dragVisualizer) && !_dragEndsOnMouseUp)
			{
				// A drag started without a held button ends with this click.
				_dragEndsOnMouseUp = true;
				_suppressClick = true;
				return;
			}
			_inMouseDown = true;
			try
			{
				var args = CreateMouseEventArgs(e, e.Location, e.Button);
				Raise(ChartMouseDown, args);
				if (_leftButtonDown && ReferenceEquals(null, _dragVisualizer))
				{
					// The first draggable visualizer in the topmost-first hit list is dragged,
					// unless a ChartMouseDown handler started a drag already.
					var draggable = args.Visualizers.Find(v => v.AllowDrag);
					if (!ReferenceEquals(null, draggable)) StartDrag(draggable);
				}
			}
			finally
			{
				_inMouseDown = false;
			}
		}

		internal void OnSurfaceMouseMove(MouseEventArgs e)
		{
			// Deltas are measured from the previous move in Panel points, and _lastMouseLocation
			// is updated before anything else.
			int dx = e.X - _lastMouseLocation.X, dy = e.Y - _lastMouseLocation.Y;
			_lastMouseLocation = e.Location;
			if (!ReferenceEquals(null, _dragVisualizer))
			{
				if (dx != 0 || dy != 0)
				{
					try
					{
						// Move receives Chart100 units: 10 points at zoom 2 move the visualizer by
						// 5.
						_dragVisualizer.Move(dx / _zoom, dy / _zoom);
					}
					catch (Exception error)
					{
						Utils.Log.Add(error);
					}
					// Only a press-drag-release suppresses the click; a drag ended by the next
					// press already suppressed it there.
					_suppressClick = _dragEndsOnMouseUp;
					Redraw();
				}
			}
			else if (_leftButtonDown && _allowScroll && (e.Button & MouseButtons.Left) != 0)
			{
				// Movement of more than 2 points on either axis from the press point turns the
				// press into a scroll; smaller movement is still a click.
				if (!_scrollMode && (Math.Abs(e.X - _mouseDownLocation.X) > 2 || Math.Abs(e.Y - _mouseDownLocation.Y) > 2))
				{
					_scrollMode = true;
					_suppressClick = true;
					var begin = ChartScrollBegin;
					if (!ReferenceEquals(null, begin)) begin(this, EventArgs.Empty);
				}
				// The view moves against the mouse, so the content follows the cursor.
				if (_scrollMode) ChangeScrollOnDxDy(-dx, -dy);
			}
			Raise(ChartMouseMove, CreateMouseEventArgs(e, e.Location, e.Button));
			// Each move restarts the hover delay with the newest arguments.
			_hoverMouseArgs = e;
			_hoverTimer.Stop();
			_hoverTimer.Start();
		}

		internal void OnSurfaceMouseUp(MouseEventArgs e)
		{
			// A release of another button does not clear the left-button state.
			if (e.Button == MouseButtons.Left) _leftButtonDown = false;
			if (!ReferenceEquals(null, _dragVisualizer) && _dragEndsOnMouseUp)
			{
				EndDrag();
			}
			if (_scrollMode)
			{
				_scrollMode = false;
				var end = ChartScrollEnd;
				if (!ReferenceEquals(null, end)) end(this, EventArgs.Empty);
				// After a scroll, the redraw also performs any background rebuild deferred during
				// it.
				StartBackgroundUpdate(UpdateBackgroundReason.Shift);
			}
			Raise(ChartMouseUp, CreateMouseEventArgs(e, e.Location, e.Button));
		}

		internal void OnSurfaceMouseClick(MouseEventArgs e)
		{
			// The flag is reset on the next press.
			if (_suppressClick) return;
			Raise(ChartMouseClick, CreateMouseEventArgs(e, e.Location, e.Button));
		}

		internal void OnSurfaceMouseDoubleClick(MouseEventArgs e)
		{
			Raise(ChartMouseDoubleClick, CreateMouseEventArgs(e, e.Location, e.Button));
		}

		internal void OnSurfaceMouseWheel(MouseEventArgs e)
		{
			// Each wheel event is one zoom step around the cursor, whatever the size of Delta; a
			// positive Delta zooms in.
			if (e.Delta == 0) return;
			StepZoom(e.Delta > 0, e.Location);
		}

		private void OnHoverTimerTick(object sender, EventArgs e)
		{
			_hoverTimer.Stop();
			var m = _hoverMouseArgs;
			// Hover is not reported while dragging or scrolling.
			if (ReferenceEquals(null, m) || !ReferenceEquals(null, _dragVisualizer) || _scrollMode) return;
			var args = CreateMouseEventArgs(m, m.Location, MouseButtons.None);
			Raise(ChartMouseHover, args);
			// ChartUtils shows the hints after the event handlers have run.
			if (_showHints)
			{
				try
				{
					ChartUtils.OnChartMouseHover(this, args);
				}
				catch (Exception error)
				{
					Utils.Log.Add(error);
				}
			}
		}

		internal void OnSurfaceKeyDown(KeyEventArgs e)
		{
			var h = ChartKeyDown;
			if (!ReferenceEquals(null, h)) h(this, e);
		}

		internal void OnSurfaceKeyUp(KeyEventArgs e)
		{
			var h = ChartKeyUp;
			if (!ReferenceEquals(null, h)) h(this, e);
		}

		internal void OnSurfaceKeyPress(KeyPressEventArgs e)
		{
			var h = ChartKeyPress;
			if (!ReferenceEquals(null, h)) h(this, e);
		}

		internal void OnSurfacePreviewKeyDown(PreviewKeyDownEventArgs e)
		{
			var h = ChartPreviewKeyDown;
			if (!ReferenceEquals(null, h)) h(this, e);
		}

		#endregion

		private void RaisePropertyChanged(string propertyName)
		{
			var handler = PropertyChanged;
			if (!ReferenceEquals(null, handler)) handler(this, new PropertyChangedEventArgs(propertyName));
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				_hoverTimer.Dispose();
				if (!ReferenceEquals(null, _context))
				{
					try
					{
						// The context is made current so that the fonts free their GL resources in
						// it; exceptions during disposal are ignored.
						_context.MakeCurrent(_windowInfo);
						lock (_fonts)
						{
							foreach (var f in _fonts.Values) if (!ReferenceEquals(null, f)) f.Dispose();
							_fonts.Clear();
						}
						_context.Dispose();
					}
					catch (Exception)
					{
					}
					_context = null;
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>Поверхность с контекстом OpenGL: рисует и передает мышь и клавиши графику.</summary>
		private class GLSurface : Control
		{
			private readonly OpenGLChart _chart;

			public GLSurface(OpenGLChart chart)
			{
				_chart = chart;
				// The surface paints every pixel itself through GL, so WinForms must not erase it.
				SetStyle(ControlStyles.Opaque | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.Selectable, true);
				// Double buffering is turned off because GL does its own buffering through
				// SwapBuffers.
				SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.DoubleBuffer, false);
			}

			/// <summary>
			/// Left empty so no background erase flickers between GL frames.
			/// </summary>
			protected override void OnPaintBackground(PaintEventArgs e)
			{
			}

			protected override void OnPaint(PaintEventArgs e)
			{
				try
				{
					_chart.Render();
				}
				catch (Exception error)
				{
					Utils.Log.Add(error);
				}
			}

			protected override void OnResize(EventArgs e)
			{
				base.OnResize(e);
				// Every resize repaints, so the viewport and projection follow the new size.
				Invalidate();
			}

			protected override bool IsInputKey(Keys keyData)
			{
				// Every key, including arrows and Tab, reaches the key events instead of being
				// used for focus navigation.
				return true;
			}

			/// <summary>
			/// The base handler runs first, then the chart's logic.
			/// </summary>
			protected override void OnMouseDown(MouseEventArgs e) { base.OnMouseDown(e); _chart.OnSurfaceMouseDown(e); }
			protected override void OnMouseMove(MouseEventArgs e) { base.OnMouseMove(e); _chart.OnSurfaceMouseMove(e); }
			protected override void OnMouseUp(MouseEventArgs e) { base.OnMouseUp(e); _chart.OnSurfaceMouseUp(e); }
			protected override void OnMouseClick(MouseEventArgs e) { base.OnMouseClick(e); _chart.OnSurfaceMouseClick(e); }
			protected override void OnMouseDoubleClick(MouseEventArgs e) { base.OnMouseDoubleClick(e); _chart.OnSurfaceMouseDoubleClick(e); }
			protected override void OnMouseWheel(MouseEventArgs e) { base.OnMouseWheel(e); _chart.OnSurfaceMouseWheel(e); }
			protected override void OnKeyDown(KeyEventArgs e) { base.OnKeyDown(e); _chart.OnSurfaceKeyDown(e); }
			protected override void OnKeyUp(KeyEventArgs e) { base.OnKeyUp(e); _chart.OnSurfaceKeyUp(e); }
			protected override void OnKeyPress(KeyPressEventArgs e) { base.OnKeyPress(e); _chart.OnSurfaceKeyPress(e); }
			protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e) { base.OnPreviewKeyDown(e); _chart.OnSurfacePreviewKeyDown(e); }
		}
	}
}

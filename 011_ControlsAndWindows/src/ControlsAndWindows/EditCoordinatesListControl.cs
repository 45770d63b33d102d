/*
 * Edits one coordinate or an evented list of coordinates, flight points or airspace elements, and
 * SetEditObject picks the mode and the target from whatever object is handed in. In list mode the
 * list is mirrored in _innerList together with a movable "Добавить" insert marker and an optional
 * "Замкнуть" close marker, and the ListView or TextBox is rebuilt from that mirror. Every change
 * to the bound list comes back through OnCoordinatedListChanged, which rebuilds the mirror and
 * redraws. New points can come from label edits, from parsing route text, or from clicks on the
 * OpenGL chart. In list mode each of these converts the point to the list's element type and
 * inserts it at the insert marker. For a flight, rerouting edits a temporary copy of the executed
 * points, draws it as a polyline, and writes it into the flight plan when it ends.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using BaseCommonLibrary;
using ZENDALOR;
using System.Drawing;
using System.ComponentModel;
using System.Collections;

using Chart.OpenGL;

namespace ControlsAndWindows
{
    /// <summary>
    /// Контрол для редактирования типов
    /// <see cref="Coordinate"/>, <see cref="EventedList{Coordinate}"/>, <see cref="MeteoGridCell"/>
    /// </summary>
    public class EditCoordinatesListControl : ToolWindow
    {
        #region Event AfterParse

        /// <summary>
        /// Backing delegate for AfterParse, kept in a field so the custom add and remove accessors
        /// can update it with compare-exchange.
        /// </summary>
        [NonSerialized]
        private EventHandler EventAfterParse;
        /// <summary>
        /// Событие, возникающее после нажатия кнопки "Принять"
        /// </summary>
        public event EventHandler AfterParse
        {
            add
            {
                // Lock-free subscribe: read the current delegate, build the combined one, and
                // publish it only if the field still holds what was read.
                EventHandler prev;
                EventHandler calc = EventAfterParse;
                do
                {
                    prev = calc;
                    EventHandler newValue = (EventHandler)Delegate.Combine(prev, value);
                    // CompareExchange returns the value that was in the field. If another thread
                    // changed it in the meantime, calc differs from prev and the loop retries with
                    // the newer delegate, so no concurrent subscription is lost.
                    calc = System.Threading.Interlocked.CompareExchange<EventHandler>(ref EventAfterParse, newValue, prev);
                } while (calc != prev);
            }
            remove
            {
                // Unsubscribe works the same way as add, with Delegate.Remove in place of Combine
                // and a retry whenever another thread replaced the field in between.
                EventHandler prev;
                EventHandler calc = EventAfterParse;
                do
                {
                    prev = calc;
                    EventHandler newValue = (EventHandler)Delegate.Remove(prev, value);
                    calc = System.Threading.Interlocked.CompareExchange<EventHandler>(ref EventAfterParse, newValue, prev);
                } while (calc != prev);
            }
        }
        /// <summary>
        /// Поднять событие AfterParse
        /// </summary>
        protected void RaiseAfterParseEvent()
        {
            // Raised only from ParseRichTextBox, and only after the parsed text actually changed
            // the coordinate or the list.
            if (EventAfterParse != null)
                EventAfterParse(this, EventArgs.Empty);
        }

        #endregion
        #region Event EndFlightRerouting

        /// <summary>
        /// Backing delegate for EndFlightRerouting, updated by the same compare-exchange loops as
        /// AfterParse.
        /// </summary>
        [NonSerialized]
        private EventHandler EventEndFlightRerouting;
        /// <summary>
        /// Событие, возникающее после нажатия кнопки "Изменить" в режиме перепрокладки маршрута
        /// </summary>
        public event EventHandler EndFlightRerouting
        {
            add
            {
                // Same lock-free combine-and-retry loop as the AfterParse add accessor.
                EventHandler prev;
                EventHandler calc = EventEndFlightRerouting;
                do
                {
                    prev = calc;
                    EventHandler newValue = (EventHandler)Delegate.Combine(prev, value);
                    calc = System.Threading.Interlocked.CompareExchange<EventHandler>(ref EventEndFlightRerouting, newValue, prev);
                } while (calc != prev);
            }
            remove
            {
                // Same lock-free remove-and-retry loop as the AfterParse remove accessor.
                EventHandler prev;
                EventHandler calc = EventEndFlightRerouting;
                do
                {
                    prev = calc;
                    EventHandler newValue = (EventHandler)Delegate.Remove(prev, value);
                    calc = System.Threading.Interlocked.CompareExchange<EventHandler>(ref EventEndFlightRerouting, newValue, prev);
                } while (calc != prev);
            }
        }
        /// <summary>
        /// Поднять событие EndFlightRerouting
        /// </summary>
        protected void RaiseEndFlightReroutingEvent()
        {
            // Raised at the end of EndRerouting whenever a flight is set, whether rerouting was
            // confirmed, cancelled or failed.
            if (EventEndFlightRerouting != null)
                EventEndFlightRerouting(this, EventArgs.Empty);
        }

        #endregion

        /// <summary>
        /// объект редактирования
        /// <see cref="Coordinate"/> или
        /// <see cref="IEventedList&lt;Coordinate&gt;"/> или
        /// <see cref="IEventedList&lt;FlightPoint&gt;"/> или
        /// <see cref="Flight"/> или
        /// <see cref="FlightRoute"/> или
        /// <see cref="Airway"/> или
        /// <see cref="AirspaceVolume"/> или
        /// <see cref="MeteoGridCell"/>
        /// </summary>
        private object _editObject = null;

        /// <summary>
        /// Text of the TextBox as it was just before the last parse. The Ctrl+Z handler puts it
        /// back; when it is empty, that handler redraws from the data instead.
        /// </summary>
        string _textBeforeParse = String.Empty;
        /// <summary>
        /// Только для чтения
        /// </summary>
        private bool _readOnly = false;

        /// <summary>
        /// редактируемая координата
        /// </summary>
        private Coordinate _coordinate = null;
        /// <summary>
        /// список координат
        /// </summary>
        private IEventedList _coordinateList = null;
        /// <summary>
        /// Режим редактирования координаты
        /// </summary>
        private bool _editCoordinateListMode = true;
        /// <summary>
        /// разрешить добавлять координаты с карты
        /// </summary>
        private bool _allowAppendFromMapChart = false;
        /// <summary>
        /// разрешить парсить всё
        /// </summary>
        private bool _parseFreeText = false;
        /// <summary>
        /// запрашивать замыкать контур
        /// </summary>
        private bool _checkClose = false;
        /// <summary>
        /// Режим отображения точек=true или текста=false
        /// </summary>
        private bool _listViewMode = false;
        /// <summary>
        /// Идет редактирование текста элемента listView
        /// </summary>
        private bool _inEditLabelMode = false;
        /// <summary>
        /// Запрошено завершение перепрокладки после обновления списка
        /// </summary>
        private bool _endReroutingRequest = false;
        /// <summary>
        /// в режиме POINTs - содержит список точек и некоторых маркеровъ
        /// </summary>
        private List<object> _innerList = new List<object>();
        /// <summary>
        /// маркер вставки новой точки
        /// </summary>
        private object _insertNewPointObject = new object();
        /// <summary>
        /// маркер замыкания контура
        /// </summary>
        private object _closeObject = new object();
        /// <summary>
        /// Объект редактирования
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object EditObject
        {
            get
            {
                return _editObject;
            }
            set
            {
                SetEditObject(value);
            }
        }
        /// <summary>
        /// Только для чтения
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool ReadOnly
        {
            get
            {
                return _readOnly;
            }
            set
            {
                // The flag is pushed to every editing control at once. The redraw then shows list
                // items in dark grey, and CanDragListViewItem starts refusing every item.
                _readOnly = value;
                _textBox.ReadOnly = _readOnly;
                _listView.LabelEdit = !_readOnly;
                _appendFromMapChartChB.Enabled = !_readOnly;
                _parseButton.Enabled = !_readOnly;
                _editCancelButton.Enabled = !_readOnly;
                // The redraw is needed because item colours and the grey "locked" background are
                // set only while the list view is being rebuilt.
                UpdateView();
            }
        }
        /// <summary>
        /// Проложить маршрут полета воздушного судна
        /// </summary>
        bool _editRouteMode = true;

        /// <summary>
        /// объект выбора
        /// </summary>
        private object _selectObject;

        /// <summary>
        /// редактируемая координата
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Coordinate Coordinate
        {
            get
            {
                return _coordinate;
            }
            private set
            {
                // Switching to single-coordinate mode: EditCoordinateListMode false also forces
                // ListViewMode off, so the TextBox becomes the visible editor.
                EditCoordinateListMode = false;
                AllowAppendFromMapChart = false;
                ListViewMode = false;
                // отключаем обработчик изменения координаты
                if (!object.ReferenceEquals(null, _coordinateList))
                    _coordinateList.Changed -= this.OnCoordinatedListChanged;
                // Dropping the list makes UpdateView, parsing and chart clicks work on _coordinate
                // only.
                _coordinateList = null;
                // Handlers are swapped only when the reference changes, so setting the same
                // coordinate twice never subscribes OnCoordinateChanged twice.
                if (_coordinate != value)
                {
                    // отключаем обработчик изменения координаты
                    if (!object.ReferenceEquals(null, _coordinate))
                        _coordinate.Changed -= this.OnCoordinateChanged;
                    _coordinate = value;
                    // подключаем обработчик изменения координаты
                    if (!object.ReferenceEquals(null, _coordinate))
                        _coordinate.Changed += this.OnCoordinateChanged;
                }
                // The redraw runs even for an unchanged coordinate, because the mode switch above
                // may have changed which editor is visible.
                UpdateView();
            }
        }
        /// <summary>
        /// список координат
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IEventedList CoordinateList
        {
            get
            {
                return _coordinateList;
            }
            private set
            {
                // Switching to list mode shows the ListView. Map input is turned off, so any
                // caller that needs it (such as BeginRerouting) must enable it again after this
                // setter.
                EditCoordinateListMode = true;
                AllowAppendFromMapChart = false;
                ListViewMode = true;
                // A position requested earlier by AppendNew belongs to the old list and would
                // misplace the marker in the new one.
                _insertNewPointObjectRequestedPosition = -1;
                // отключаем обработчик изменения координаты
                if (!object.ReferenceEquals(null, _coordinate))
                    _coordinate.Changed -= this.OnCoordinateChanged;
                _coordinate = null;
                // When the same list is assigned again, nothing below runs. _innerList and the
                // view keep their current state, including the marker position.
                if (!object.ReferenceEquals(_coordinateList, value))
                {
                    // отключаем обработчик изменения координаты
                    if (!object.ReferenceEquals(null, _coordinateList))
                        _coordinateList.Changed -= this.OnCoordinatedListChanged;
                    _coordinateList = value;
                    // подключаем обработчик изменения координаты
                    if (!object.ReferenceEquals(null, _coordinateList))
                        _coordinateList.Changed += this.OnCoordinatedListChanged;
                    // The mirror must be rebuilt before UpdateView, because UpdateListView renders
                    // _innerList and not the bound list.
                    CompleteInnerList();
                    UpdateView();
                }
            }
        }
        /// <summary>
        /// Режим редактирования списка координат
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool EditCoordinateListMode
        {
            get
            {
                return _editCoordinateListMode;
            }
            set
            {
                // The list-view button is usable only in list mode. Leaving list mode also leaves
                // the list view, because UpdateListView shows nothing for a single coordinate.
                _editCoordinateListMode = value;
                _listViewButton.Enabled = _editCoordinateListMode;
                if (ListViewMode && !_editCoordinateListMode)
                    ListViewMode = false;
            }
        }
        /// <summary>
        /// разрешить добавлять координаты с карты
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AllowAppendFromMapChart
        {
            get
            {
                return _allowAppendFromMapChart;
            }
            set
            {
                // The chart handlers are touched only on a real change, so repeated assignments of
                // the same value do not subscribe twice.
                if (_allowAppendFromMapChart != value)
                {
                    _allowAppendFromMapChart = value;
                    if (!object.ReferenceEquals(null, _chart))
                    {
                        // Both handlers are detached first, so the later attach can never leave
                        // them on the chart twice.
                        _chart.ChartMouseClick -= this.OnChartMouseClick;
                        _chart.ChartMouseDoubleClick -= this.OnChartMouseDoubleClick;
                        if (_allowAppendFromMapChart)
                        {
                            _chart.ChartMouseClick += this.OnChartMouseClick;
                            _chart.ChartMouseDoubleClick += this.OnChartMouseDoubleClick;
                            // While map input is active, the chart holds the message from
                            // GetInputByChartActionText. Other editors show that message when the
                            // chart is already in input mode.
                            _chart.InputAction = GetInputByChartActionText();
                        }
                        else
                            _chart.InputAction = null;
                    }
                    // The checkbox handler is detached while the box is updated from code, so this
                    // assignment does not re-enter OnAppendFromMapChartChBCheckedChanged.
                    _appendFromMapChartChB.CheckedChanged -= this.OnAppendFromMapChartChBCheckedChanged;
                    _appendFromMapChartChB.Checked = _allowAppendFromMapChart;
                    _appendFromMapChartChB.CheckedChanged += this.OnAppendFromMapChartChBCheckedChanged;
                }
            }
        }
        /// <summary>
        /// разрешить парсить всё
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ParseFreeText
        {
            get
            {
                return _parseFreeText;
            }
            set
            {
                _parseFreeText = value;
            }
        }
        /// <summary>
        /// запрашивать замыкать контур
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CheckClose
        {
            get
            {
                return _checkClose;
            }
            set
            {
                // On a real change the close marker is added to or removed from the mirror. The
                // view is not redrawn here; that happens on the next UpdateView.
                if (_checkClose != value)
                {
                    _checkClose = value;
                    AppendRemoveCloseObject();
                }
            }
        }
        /// <summary>
        /// Режим отображения точек=true или текста=false
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ListViewMode
        {
            get
            {
                return _listViewMode;
            }
            set
            {
                // The redraw runs only on a real change. The parse button's visibility below is
                // updated on every assignment.
                if (_listViewMode != value)
                {
                    _listViewMode = value;
                    // A thick border marks the button of whichever editor is currently active.
                    _listViewButton.FlatAppearance.BorderSize = _listViewMode ? 2 : 0;
                    _textBoxButton.FlatAppearance.BorderSize = _listViewMode ? 0 : 2;
                    // The ListView and the TextBox are both docked to fill _editorsPanel, so the
                    // active editor is simply brought to the front.
                    if (_listViewMode)
                        _listView.BringToFront();
                    else
                        _textBox.BringToFront();
                    UpdateView();
                }
                // In text mode the button parses the text. While rerouting it stays visible even
                // in list mode, because its click ends the rerouting.
                _parseButton.Visible = !_listViewMode || _isRerouting;
            }
        }
        /// <summary>
        /// Проложить маршрут полета воздушного судна
        /// </summary>
        [Browsable(false)] [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool EditRouteMode
        {
            get
            {
                return _editRouteMode;
            }
            set
            {
                // The "Изменить"/"Отмена" button is shown only when route editing is allowed, and
                // its click handler also checks this flag.
                if (_editRouteMode != value)
                {
                    _editRouteMode = value;
                    _editCancelButton.Visible = _editRouteMode;
                }
            }
        }
        /// <summary>
        /// Перепрокладка маршрута воздушного судна
        /// </summary>
        bool _isRerouting = false;
        /// <summary>
        /// Перепрокладка маршрута воздушного судна
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool IsRerouting
        {
            get
            {
                return _isRerouting;
            }
            set
            {
                // Rerouting turns the edit button into a cancel button, locks the text-mode
                // switch, and keeps the parse button visible as the "finish" action.
                if (_isRerouting != value)
                {
                    _isRerouting = value;
                    _editCancelButton.Text = _isRerouting ? "Отмена" : "Изменить";
                    _textBoxButton.Enabled = !_isRerouting;
                    _parseButton.Visible = !_listViewMode || _isRerouting;
                }
            }
        }
        /// <summary>
        /// Snapshot of the flight's executed points, taken in BeginRerouting and cleared in
        /// EndRerouting. UpdateNewRouteVisualizer uses its count to paint the already flown part
        /// red.
        /// </summary>
        List<FlightPoint> _executedPoints = new List<FlightPoint>();

        /// <summary>
        /// Используется для задания длинотново формата из внешнего редактора
        /// </summary>
        CoordinateFormat _coordinateFormat = CoordinateFormat.Telegram15sp;
        /// <summary>
        /// Длинотный формат координат
        /// </summary>
        public ZENDALOR.CoordinateFormat CoordinateFormat
        {
            // Used by every text conversion in this control: CoordinateToString, UpdateRichTextBox
            // and GetLabelForInsertNewPointObject.
            get
            {
                return _coordinateFormat;
            }
            set
            {
                _coordinateFormat = value;
            }
        }
        /// <summary>
        /// запрошенная позиция объекта вставки новой точки
        /// </summary>
        int _insertNewPointObjectRequestedPosition = -1;
        /// <summary>
        /// flight редактируется, если editObject является flight
        /// </summary>
        Flight _flight = null;

        /// <summary>
        /// конструктор
        /// </summary>
        public EditCoordinatesListControl()
        {
            // The designer creates the child controls, which the setters below touch directly.
            InitializeComponent();

            // In the designer, no data list, images or event wiring are set up.
            if (DesignMode)
                return;

            ResizeRedraw = false;
            _textBox.ShortcutsEnabled = true;

            // Starts with an empty coordinate list, so list mode has a target before any object is
            // assigned.
            CoordinateList = new EventedList<Coordinate>();

            _parseButton.Image = Resources.AllImages["accept.png"];
            _listViewButton.Image = Resources.AllImages["table_row_insert.png"];
            _textBoxButton.Image = Resources.AllImages["text_dropcaps.png"];

            _listView.Columns.Add(new ColumnHeaderInfo() { Name = "Text", Text = "", DisplayIndex = 0, Width = 300});

            _listView.LabelEdit = false;
            _listView.MultiSelect = false;
            _listView.HeaderStyle = ColumnHeaderStyle.None;
            _listView.GridLines = true;

            // The field is cleared first so that the setter below sees a real change. That change
            // runs its branch which styles the buttons and brings the ListView to the front.
            _listViewMode = false;
            ListViewMode = true;
            // _editRouteMode starts as true, so this assignment does change the value and hides
            // the edit button.
            EditRouteMode = false;

            // Hides the Ok/Cancel panel. It is shown only when a host sets ShowOkCancelButton.
            ShowOkCancelButton = false;

            // The map-input checkbox stays hidden until a chart is assigned through the Chart
            // setter.
            _appendFromMapChartChB.Visible = false;

            Header = "Редактор координат";

            // Handlers are attached last, after the initial mode settings, so those settings do
            // not fire them.
            InitializeEvents();
        }
        /// <summary>
        /// Инициализация событий
        /// </summary>
        private void InitializeEvents()
        {
            // The visual style is applied on Load rather than in the constructor.
            this.Load += delegate(object s, EventArgs e)
            {
                VisualStyle.Apply(this);
            };
            // Ok and Cancel close the hosting _form with the matching result. They do nothing when
            // the control is not hosted in a form.
            _okButton.Click += delegate(object s, EventArgs e)
            {
                if (object.ReferenceEquals(null, _form))
                    return;
                _form.DialogResult = DialogResult.OK;
                _form.Close();
            };
            _cancelButton.Click += delegate(object s, EventArgs e)
            {
                if (object.ReferenceEquals(null, _form))
                    return;
                _form.DialogResult = DialogResult.Cancel;
                _form.Close();
            };
            // The same button either finishes rerouting or parses the text, depending on the
            // rerouting flag.
            _parseButton.Click += delegate(object s, EventArgs e)
            {
                if (_isRerouting)
                    EndRerouting();
                else
                    ParseRichTextBox();
            };
            _appendFromMapChartChB.CheckedChanged += OnAppendFromMapChartChBCheckedChanged;
            // The two mode buttons only switch ListViewMode. The setter handles borders, z-order
            // and the redraw.
            _listViewButton.Click += delegate(object s, EventArgs e)
            {
                ListViewMode = true;
            };
            _textBoxButton.Click += delegate(object s, EventArgs e)
            {
                ListViewMode = false;
            };
            // Ignored unless route editing is allowed. Otherwise it toggles between starting
            // rerouting and cancelling it, which is EndRerouting with cancel set.
            _editCancelButton.Click += delegate(object s, EventArgs e)
            {
                if (!_editRouteMode)
                    return;
                if (_isRerouting)
                    EndRerouting(true);
                else
                    BeginRerouting();
            };
            // ListView
            _listView.MouseDoubleClick += this.OnListViewMouseDoubleClick;
             // Keys handled here include F2 (edit the label) and Delete (remove the point).
             _listView.PreviewKeyDown += this.OnListViewPreviewKeyDown;
            _listView.BeforeLabelEdit += this.OnListViewBeforeLabelEdit;
            _listView.AfterLabelEdit += this.OnListViewAfterLabelEdit;
            // Drag and drop is delegated to the shared handler. The three callbacks below decide
            // what may be dragged, where it may be dropped, and how the drop updates the data.
            DragAndDropHandler.RegisterListView(_listView, MoveListViewItem, CanDragListViewItem, CanMoveListViewItem, DragAndDropHandler.DefaultListViewGetDragEffects);
        }

        /// <summary>
        /// Kept in step with the visibility of _bottomTableLayoutPanel.
        /// </summary>
        private bool _showOkCancelButton = false;
        public bool ShowOkCancelButton
        {
            get
            {
                return _showOkCancelButton;
            }
            set
            {
                _showOkCancelButton = value;
                _bottomTableLayoutPanel.Visible = _showOkCancelButton;
            }
        }

        /// <summary>
        /// Chart used for picking coordinates by clicking. It is null when no map is attached.
        /// </summary>
        private OpenGLChart _chart = null;
        /// <summary>
        /// Для получения выбора координат с карты
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public OpenGLChart Chart
        {
            get
            {
                return _chart;
            }
            set
            {
                // On a real change the old chart's handlers and input message are removed. The new
                // chart is hooked only when map input is already allowed.
                if (!object.ReferenceEquals(_chart, value))
                {
                    if (!object.ReferenceEquals(null, _chart))
                    {
                        _chart.ChartMouseClick -= this.OnChartMouseClick;
                        _chart.ChartMouseDoubleClick -= this.OnChartMouseDoubleClick;
                        _chart.InputAction = null;
                    }
                    _chart = value;
                    if (!object.ReferenceEquals(null, _chart))
                        if (_allowAppendFromMapChart)
                        {
                            _chart.ChartMouseClick += this.OnChartMouseClick;
                            _chart.ChartMouseDoubleClick += this.OnChartMouseDoubleClick;
                            _chart.InputAction = GetInputByChartActionText();
                        }
                }
                // The checkbox is visible exactly when a chart is present, even if the same chart
                // is assigned again.
                _appendFromMapChartChB.Visible = !object.ReferenceEquals(null, _chart);
            }
        }
        /// <summary>
        /// Включить/выключить добавление координаты по выбору на карте
        /// </summary>
        private void OnAppendFromMapChartChBCheckedChanged(object sender, EventArgs e)
        {
            // If the chart is already in input mode, a request to enable map input is refused. The
            // box is unchecked without re-entering this handler, and the chart's current
            // InputAction message is shown.
            bool value = _appendFromMapChartChB.Checked;
            if (value && !ReferenceEquals(null, _chart) && _chart.InInputMode)
            {
                _appendFromMapChartChB.CheckedChanged -= OnAppendFromMapChartChBCheckedChanged;
                _appendFromMapChartChB.Checked = false;
                _appendFromMapChartChB.CheckedChanged += OnAppendFromMapChartChBCheckedChanged;
                MessageBoxWindow.Show(_chart.InputAction, "Сообщение");
            }
            else
                AllowAppendFromMapChart = value;
        }
        /// <summary>
        /// текст для неизмненяемого последнего в списке объекта вставки новой точки в маршрут flight
        /// </summary>
        /// <returns></returns>
        public string GetLabelForInsertNewPointObject()
        {
            // Formats the first element of the bound list as a coordinate, using the current
            // coordinate format.
            string strText = "";
            Coordinate coord = _coordinateList[0] as Coordinate;
            strText = _coordinateFormat.ToString(coord);
            return strText;
        }
        private string GetInputByChartActionText()
        {
            string result;

            // Rerouting is checked first, so while rerouting the message names the flight even if
            // the edited object is of another type.
            if (_isRerouting)
                result = string.Format("Необходимо закончить перепрокладку маршрута воздушного судна \"{0}\"", _flight);
            else if (_editObject is Flight)
            {
                Flight flight = _editObject as Flight;
                result = string.Format("Необходимо закончить редактирование маршрута рейса \"{0}\"", flight);
            }
            else if (_editObject is FlightRoute)
            {
                FlightRoute flightRoute = _editObject as FlightRoute;
                result = string.Format("Необходимо закончить редактирование маршрута \"{0}\"", flightRoute);
            }
            else if (_editObject is Airway)
            {
                Airway airway = _editObject as Airway;
                result = string.Format("Необходимо закончить редактирование списка точек трассы \"{0}\"", airway);
            }
            else if (_editObject is AirspaceVolume)
            {
                AirspaceVolume airspaceVolume = _editObject as AirspaceVolume;
                result = string.Format("Необходимо закончить редактирование границы \"{0}\"", airspaceVolume);
            }
            else if (_editObject is IEventedList)
                result = "Необходимо закончить редактирование списка координат";
            else if (_editObject is MeteoGridCell)
            {
                MeteoGridCell meteoGridCell = _editObject as MeteoGridCell;
                result = string.Format("Необходимо закончить редактирование координат ячейки метеосетки \"{0}\"", meteoGridCell);
            }
            else if (_editObject is Coordinate)
            {
                Coordinate coordinate = _editObject as Coordinate;
                // Whether the point name is included depends on _coordinate being a MapPoint, not
                // on _editObject.
                if (_coordinate is MapPoint)
                    result = string.Format("Необходимо закончить редактирование координат точки \"{0}\"", coordinate as MapPoint);
                else
                    result = "Необходимо закончить редактирование координат точки";
            }
            else
                result = null;

            // Null for unknown edit objects. The chart's InputAction is then null, which is the
            // same value used elsewhere to clear it.
            return result;
        }

        /// <summary>
        /// Можно ли таскать
        /// </summary>
        /// <param name="dragListViewItem"></param>
        /// <returns></returns>
        public bool CanDragListViewItem(ListViewItem dragListViewItem)
        {
            // This test decides several things: drag, relabel, Delete, right-click removal from
            // the chart, and the grey "locked" background.
            if (_readOnly)
                return false;
            object tag = dragListViewItem.Tag;
            // The close marker never moves, and it stays last in the mirror.
            if (object.ReferenceEquals(_closeObject, tag))
                return false;
            // The insert marker can always be dragged, which lets the user choose where new points
            // will go.
            if (object.ReferenceEquals(_insertNewPointObject, tag))
                return true;
            // A flight point is locked when the edited flight is registered in FlightManager and
            // the point is among its plan's executed points.
            if (tag is FlightPoint && !object.ReferenceEquals(null, _flight) && Utils.ContainsByRE(FlightManager.Flights, _flight) && Utils.GetIndexByRE(_flight.FlightPlan.GetExecutedPoints(), tag) != -1)
                return false;
            return DragAndDropHandler.DefaultCanDragListViewItem(dragListViewItem);
        }
        /// <summary>
        /// Можно ли таскать на позицию
        /// </summary>
        /// <param name="dragListViewItems"></param>
        /// <param name="insertToListView"></param>
        /// <param name="index"></param>
        /// <param name="effects"></param>
        /// <returns></returns>
        public bool CanMoveListViewItem(List<ListViewItem> dragListViewItems, ListView insertToListView, int index, DragDropEffects effects)
        {
            // Only one item at a time can be dropped, and nothing can be dropped in read-only
            // mode.
            if (_readOnly || dragListViewItems.Count != 1)
                return false;
            // When a close marker is present, dropping at or past the last slot is refused, so the
            // marker stays at the end.
            if (_innerList.ContainsByRE(_closeObject) && index >= _innerList.Count - 1)
                return false;
            // Every item from the drop index to the end must itself be draggable. For example,
            // with locked executed points at 0–2, a drop at index 1 is refused, so nothing is
            // inserted among them.
            for (int i = index; i < _listView.Items.Count; i++)
                if (!object.ReferenceEquals(_closeObject, _listView.Items[i].Tag) && !CanDragListViewItem(_listView.Items[i]))
                    return false;
            return DragAndDropHandler.DefaultCanMoveListViewItem(dragListViewItems, insertToListView, index, effects);
        }
        /// <summary>
        /// Перемещение на позицию
        /// </summary>
        /// <param name="dragListViewItems"></param>
        /// <param name="insertToListView"></param>
        /// <param name="index"></param>
        /// <param name="effects"></param>
        public void MoveListViewItem(List<ListViewItem> dragListViewItems, ListView insertToListView, int index, DragDropEffects effects)
        {
            if (_readOnly || dragListViewItems.Count != 1)
                return;
            // Indices here are list-view indices, which equal _innerList indices. The insert
            // marker occupies one slot that the coordinate list does not have.
            int insertIndex = index;
            ListViewItem dragListViewItem = dragListViewItems[0];
            object tag = dragListViewItem.Tag;
            // Moving the marker changes only the view and the mirror. The coordinate list is
            // untouched and no Changed event follows.
            if (object.ReferenceEquals(_insertNewPointObject, tag)) // значит сдвинем список item-ов на новую позицию
            {
                DragAndDropHandler.DefaultMoveListViewItem(dragListViewItems, insertToListView, index, effects);
                _innerList.Remove(_insertNewPointObject);
                _innerList.Insert(insertIndex, _insertNewPointObject);
                return;
            }
            bool isCopy = effects == DragDropEffects.Copy;
            // The view indices are turned into coordinate-list indices by removing the marker's
            // slot. Example: marker at 2, dragging view item 4 to view 1 gives removeIndex 3 and
            // insertIndex 1.
            int removeIndex = dragListViewItem.Index;

            // задвигается после перемещения
            if (_innerList.IndexOf(_insertNewPointObject) < removeIndex)
                removeIndex--;
            // сдвигается после перемещения
            if (_innerList.IndexOf(_insertNewPointObject) <= insertIndex)
                insertIndex--;

            // A move removes the original first, then inserts it below. A copy keeps the original
            // and increments the insert index by one.
            if (!isCopy)
                _coordinateList.RemoveAt(removeIndex);
            else
            {
                insertIndex++;
                // Copies become new flight points flagged NewObject, or cloned plain coordinates.
                // Map points are shared by reference, not cloned.
                if (tag is FlightPoint)
                    tag = new FlightPoint((tag as FlightPoint).Point) { Purpose = SpecialPointPurpose.NewObject };
                else if (!(tag is MapPoint) && tag is Coordinate)
                    tag = (tag as Coordinate).Clone();
            }
            // Remembered so the redraw triggered by the insert selects the dropped item.
            _selectObject = tag;
            // The insert raises Changed, and OnCoordinatedListChanged then rebuilds the mirror and
            // the view.
            _coordinateList.Insert(insertIndex, tag);
        }

        /// <summary>
        /// Двойной щелчок мыши по listView
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnListViewMouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Needs a single selected item and an editable, bound list.
            if (_readOnly || object.ReferenceEquals(null, _coordinateList) || _listView.SelectedItems.Count != 1)
                return;
            ListViewItem li = _listView.SelectedItems[0];
            object tag = li.Tag;
            // щелчок по замыканию контура
            if (object.ReferenceEquals(_closeObject, tag))
                CloseList();
            // щелчок по пустому объекту вставки новой точки в маршрут flight
            else if (object.ReferenceEquals(_insertNewPointObject, tag))
                AppendNew();
            // щелчок по остальным элементама вызов редактирования
            else
            {
                // LabelEdit is enabled only for this one edit. OnListViewAfterLabelEdit turns it
                // off again.
                _listView.LabelEdit = true;
                li.BeginEdit();
            }
        }
        /// <summary>
        /// Обработка клавиш на listView
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnListViewPreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Marker items ignore keys; they can be used only by double-click or by dragging.
            if (_readOnly || _listView.SelectedItems.Count != 1)
                return;
            ListViewItem li = _listView.SelectedItems[0];
            object tag = li.Tag;
            if (object.ReferenceEquals(_closeObject, tag) || object.ReferenceEquals(_insertNewPointObject, tag))
                return;
            // While a label is being edited, Delete and F2 belong to the edit box and must not
            // remove or restart the item.
            if (_inEditLabelMode)
                return;
            if (e.KeyCode == Keys.F2)
            {
                _listView.LabelEdit = true;
                li.BeginEdit();
            }
            else if (e.KeyCode == Keys.Delete)
            {
                if (!CanDragListViewItem(li))
                    return;
                // View index to coordinate-list index: items after the marker are shifted down by
                // one.
                int index = li.Index;
               // задвигается после перемещения
                if (_innerList.IndexOf(_insertNewPointObject) < index)
                    index--;
                // Chooses the neighbour to select after the deletion: the next item if there is
                // one, otherwise the previous one.
                if (index + 1 < _listView.Items.Count)
                    _selectObject = _listView.Items[index + 1].Tag;
                else if (index - 1 > 0)
                    _selectObject = _listView.Items[index - 1].Tag;
                // Only removes when the converted index lies inside the coordinate list. The
                // removal raises Changed, which triggers the redraw.
                if (index < _coordinateList.Count)
                    _coordinateList.RemoveAt(index);
            }
        }
        /// <summary>
        /// Перед редактированием Label
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnListViewBeforeLabelEdit(object sender, LabelEditEventArgs e)
        {
            // Set for the duration of the edit, so OnListViewPreviewKeyDown leaves keys to the
            // edit box.
            _inEditLabelMode = true;
        }
        /// <summary>
        /// После редактирования Label
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnListViewAfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            // Clears the edit flag first, so it is reset even when the method returns early or
            // throws.
            _inEditLabelMode = false;
            try
            {
                _listView.LabelEdit = false;
                ListViewItem li = _listView.Items[e.Item];
                object tag = li.Tag;
                int index = e.Item;
                // A null tag marks the blank item made by AppendNew. Any other item must pass
                // CanDragListViewItem to be changed.
                if (!object.ReferenceEquals(null, tag) && !CanDragListViewItem(li))
                {
                    e.CancelEdit = true;
                    return;
                }

                string text = e.Label;
                // e.Label is null when the user leaves the edit without changing it, so null and
                // whitespace both count as a rejected edit.
                bool accepted = !string.IsNullOrWhiteSpace(text);
                string message;
                bool? errorWarningSucceed;
                List<Coordinate> coordinates = null;

                Coordinate coordinate = null;
                // Unchanged text is cancelled without touching the list.
                if (accepted && e.Label == li.Text)
                {
                    e.CancelEdit = true;
                    return;
                }
                if (accepted)
                {
                    // The label is parsed with the same parser as the text editor. Only a definite
                    // true result is accepted.
                    coordinates = CompletePointsList(_editCoordinateListMode, e.Label, out message, out errorWarningSucceed);
                    accepted = errorWarningSucceed.HasValue && errorWarningSucceed.Value;
                    // если не определились координаты по Map - попробует предложить добавит новую точку
                    if (!accepted)
                    {
                        // If parsing fails, a window for adding a new map point is opened,
                        // pre-filled from the text. On Ok the point is added to the map and the
                        // label is parsed again, so its name can now be resolved.
                        AddMapPointWindow w = new AddMapPointWindow();
                        w.TryFillValues(text);
                        DialogResult res = DialogResult.None;
                        res = w.ShowDialog(null, false, false, false, FormBorderStyle.SizableToolWindow, this, "AddMapPointWindow", null, false);
                        if (res == DialogResult.OK)
                        {
                            MapPoint coord = w.GetMapPoint();
                            ZENDALOR.Map.Current.Points.Add(coord);
                            coordinates = CompletePointsList(_editCoordinateListMode, e.Label, out message, out errorWarningSucceed);
                            accepted = errorWarningSucceed.HasValue && errorWarningSucceed.Value;
                        }
                    }

                }
                if (accepted)
                {
                    // Only the first parsed coordinate is used. A label that parses to nothing is
                    // rejected.
                    coordinate = coordinates.Count > 0 ? coordinates[0] : null;
                    accepted = !object.ReferenceEquals(null, coordinate);
                }
                if (!accepted)
                {
                    // новый элемент удаляется
                    if (object.ReferenceEquals(null, tag))
                        _listView.Items.RemoveAt(e.Item);
                    e.CancelEdit = true;
                    return;
                }
                // e.Item is where AppendNew put the blank item, which is the marker position. That
                // position counts only real points before it, so it is already a coordinate-list
                // index.
                if (object.ReferenceEquals(null, tag))
                {
                    object obj = null;
                    // The parsed coordinate is wrapped to fit the list: a flight-point list gets a
                    // new FlightPoint flagged NewObject, and the other lists take the coordinate
                    // itself.
                    if (_coordinateList is EventedList<Coordinate>)
                        obj = coordinate;
                    else if (_coordinateList is EventedList<FlightPoint>)
                        obj = new FlightPoint(coordinate) { Purpose = SpecialPointPurpose.NewObject};
                    else if (_coordinateList is EventedList<AirspaceElement>)
                        obj = coordinate;

                    _selectObject = obj;
                    _coordinateList.Insert(index, obj);
                }
                else
                {
                    // задвигается после перемещения
                    if (_innerList.IndexOf(_insertNewPointObject) < index)
                        index--;
                    object obj = null;
                    if (tag is Coordinate)
                        obj = coordinate;
                    else if (tag is FlightPoint)
                        obj = new FlightPoint(coordinate) { Purpose = SpecialPointPurpose.NewObject};
                    // Items that are neither a Coordinate nor a FlightPoint (for example zones)
                    // leave the list unchanged.
                    if (object.ReferenceEquals(null, obj))
                        return;

                    _selectObject = obj;
                    // The replacement is done as remove plus insert at the same index, inside one
                    // BeginUpdate/EndUpdate pair.
                    _coordinateList.BeginUpdate();
                    _coordinateList.RemoveAt(index);
                    _coordinateList.Insert(index, obj);
                    _coordinateList.EndUpdate();
                }
            }
            catch (Exception exc)
            {
                // Errors are logged and not rethrown, because this runs inside a UI event.
                Utils.Log.Add(exc);
            }
        }

        /// <summary>
        /// Заполнить внутренний список по списку координат
        /// </summary>
        void CompleteInnerList()
        {
            // Rebuilds the mirror as all list elements in order, then the insert marker at the
            // end, then the close marker if GetCloseObjectRequired says so. With a null list the
            // mirror stays empty.
            _innerList.Clear();
            if (object.ReferenceEquals(null, _coordinateList))
                return;
            for (int i = 0; i < _coordinateList.Count; i++)
                _innerList.Add(_coordinateList[i]);
            // пустой объект для вставки точек
            _innerList.Add(_insertNewPointObject);
            // The marker is selected so the next redraw highlights where new points will go.
            _selectObject = _insertNewPointObject;
            AppendRemoveCloseObject();
        }

        /// <summary>
        /// Fired by the edited coordinate. Redrawing keeps the text in step with changes made
        /// elsewhere.
        /// </summary>
        private void OnCoordinateChanged(object sender, EventArgs e)
        {
            UpdateView();
        }
        /// <summary>
        /// обработчик события изменения списка координат
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCoordinatedListChanged(object sender, ListEventArgs  e)
        {
            // Both markers are taken out first, so _innerList indices equal list indices while the
            // operation is applied. The marker is put back afterwards at its adjusted position.
            int insertIndex = _innerList.IndexOf(_insertNewPointObject);
            _innerList.Remove(_insertNewPointObject);
            _innerList.Remove(_closeObject);

            IList ieList = e.Target as IList;
            switch (e.Operation)
            {
                case ListOperation.Add:
                    // A marker at the end stays at the end. Example: 3 points with the marker at
                    // 3; after Add, insertIndex becomes 4, which equals the new count, so the
                    // marker is appended after the new point.
                    if (insertIndex == _innerList.Count)
                        insertIndex++;
                    _innerList.Add(e.Target);
                    break;
                case ListOperation.AddRange:
                    // The same rule as Add, applied to a batch: a marker at the end moves past all
                    // e.Count added items.
                    if (insertIndex == _innerList.Count)
                        insertIndex += e.Count;
                    for (int i = 0; i < ieList.Count; i++)
                        _innerList.Add(ieList[i]);
                    break;
                case ListOperation.Remove:
                    // Removing a point before the marker moves the marker back by one.
                    if (e.Index < insertIndex)
                        insertIndex--;
                    _innerList.RemoveAt(e.Index);
                    break;
                case ListOperation.RemoveRange:
                    // Example with e.Index 2 and e.Count 3: a marker at 6 moves to 3, and a marker
                    // at 3, inside the removed range, moves to 2.
                    if (insertIndex >= e.Index)
                        insertIndex = insertIndex >= e.Index + e.Count ? insertIndex - e.Count : e.Index;
                    // The removed items are found by value in ieList, not by position.
                    for (int i = 0; i < ieList.Count; i++)
                        _innerList.Remove(ieList[i]);
                    break;
                case ListOperation.Insert:
                    // Inserting exactly at the marker's position puts the new point before the
                    // marker.
                    if (e.Index <= insertIndex)
                        insertIndex++;
                    _innerList.Insert(e.Index, e.Target);
                    break;
                case ListOperation.Clearance:
                    // After a clear the marker is the only entry.
                    insertIndex = 0;
                    _innerList.Clear();
                    break;
                // A full resync copies the whole target list, and the marker ends up after the
                // last element.
                case ListOperation.SyncRequired:
                    _innerList.Clear();
                    for (int i = 0; i < ieList.Count; i++)
                        _innerList.Add(ieList[i]);
                    insertIndex = _innerList.Count;
                    break;
            }
            // A position requested by AppendNew after a batch insert takes priority. It is used
            // once and then reset.
            if(_insertNewPointObjectRequestedPosition!=-1)
            {
                insertIndex = _insertNewPointObjectRequestedPosition;
                _insertNewPointObjectRequestedPosition = -1;
            }
            // Positions past the end are clamped by appending.
            if (insertIndex >= _innerList.Count)
                _innerList.Add(_insertNewPointObject);
            else
                _innerList.Insert(insertIndex, _insertNewPointObject);

            AppendRemoveCloseObject();
            UpdateView();
        }
        private bool GetCloseObjectRequired()
        {
            // The close marker is needed only in list mode with CheckClose set, on a plain
            // Coordinate list of more than 3 points whose first and last points differ. Example: 4
            // points with first ≠ last → needed; 3 points → not needed.
            bool req = !object.ReferenceEquals(null, _coordinateList) && _checkClose && EditCoordinateListMode;
            if (req)
                req = _coordinateList.Count > 3;
            if (req)
                req = _coordinateList is EventedList<Coordinate>;
            if (req)
                req = (_coordinateList[0] as Coordinate) != (_coordinateList[_coordinateList.Count - 1] as Coordinate);
            return req;
        }
        private void AppendRemoveCloseObject()
        {
            // Adds or removes the close marker so that its presence matches
            // GetCloseObjectRequired. When it is added, it goes to the end of the mirror.
            bool req = GetCloseObjectRequired();

            bool contains = !object.ReferenceEquals(null, _innerList.Find(delegate(object o)
                {
                    return object.ReferenceEquals(o, _closeObject);
                }));

            if (req)
            {
                if (contains)
                    return;

                _innerList.Add(_closeObject);
            }
            else
            {
                if (!contains)
                    return;

                _innerList.Remove(_closeObject);
            }
        }

        /// <summary>
        /// Вырезать/вставить/скопировать в RichTextBox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnRichTextBoxPreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Ctrl+Z brings back the text from before the last parse. If there was none, it
            // redraws the text from the current data.
            if (e.Control && e.KeyCode == Keys.Z)
            {
                if (!String.IsNullOrEmpty(_textBeforeParse))
                    _textBox.Text = _textBeforeParse;
                else
                    UpdateView();
                return;
            }

            // Copy, cut and paste are passed on to the shared shortcut helper.
            TextBoxShortcutsHandler.ProcessCopyCutPaste(e, _textBox);
        }
        /// <summary>
        /// Добавить координату новую точку в список
        /// </summary>
        void AppendNew(object obj = null)
        {
            // The marker's mirror index equals the coordinate-list index, because only real points
            // can come before it.
            int index = _innerList.IndexOf(_insertNewPointObject);
            ListViewItem li;
            // Without an object, a blank item is inserted at the marker and put into label edit.
            // OnListViewAfterLabelEdit parses it and inserts the result.
            if (object.ReferenceEquals(null, obj))
            {
                li = new ListViewItem();
                _listView.Items.Insert(index, li);
                _listView.LabelEdit = true;
                li.BeginEdit();
                return;
            }
            // Lists come from airway segments and "return to route" choices. A flight-point list
            // gets new NewObject points built from each point; a plain coordinate list matches
            // neither branch, so nothing is inserted.
            if(obj is List<MapPoint> || obj is List<FlightPoint>)
            {
                List<object> list = new List<object>();
                if(_coordinateList is EventedList<FlightPoint>)
                {
                    if (obj is List<MapPoint>)
                    {
                        List<MapPoint> points = obj as List<MapPoint>;
                        for (int i = 0; i < points.Count; i++)
                            list.Add(new FlightPoint(points[i]) { Purpose = SpecialPointPurpose.NewObject});
                    }
                    else
                    {
                        List<FlightPoint> points = obj as List<FlightPoint>;
                        for (int i = 0; i < points.Count; i++)
                            list.Add(new FlightPoint(points[i].Point) { Purpose = SpecialPointPurpose.NewObject});

                    }
                }
                else if (_coordinateList is EventedList<AirspaceElement>)
                {
                    if (obj is List<MapPoint>)
                    {
                        List<MapPoint> points = obj as List<MapPoint>;
                        for (int i = 0; i < points.Count; i++)
                            list.Add(points[i]);
                    }
                    else
                    {
                        List<FlightPoint> points = obj as List<FlightPoint>;
                        for (int i = 0; i < points.Count; i++)
                            list.Add(points[i]);
                    }
                }
                _selectObject = _insertNewPointObject;
                // The points are inserted one after another, each at the advancing index, so they
                // keep their order before the marker.
                _coordinateList.BeginUpdate();
                for(int i = 0; i < list.Count; i++)
                {
                    object o = list[i];
                    if (index == _coordinateList.Count)
                        _coordinateList.Add(o);
                    else
                        _coordinateList.Insert(index, o);
                    index++;
                }
                // Set after the loop but before EndUpdate, so the next Changed handling puts the
                // marker right after the inserted run. Example: marker at 2, 3 points inserted →
                // requested position 5.
                _insertNewPointObjectRequestedPosition = index;
                _coordinateList.EndUpdate();
            }
            else if (obj is Coordinate)
            {
                // A single coordinate is wrapped to match the list's element type, the same way
                // OnListViewAfterLabelEdit does.
                Coordinate coordinate = obj as Coordinate;
                object co = null;
                if (_coordinateList is EventedList<Coordinate>)
                    co = coordinate;
                else if (_coordinateList is EventedList<FlightPoint>)
                    co = new FlightPoint(coordinate) { Purpose = SpecialPointPurpose.NewObject};
                else if (_coordinateList is EventedList<AirspaceElement>)
                    co = obj;

                _selectObject = co;
                // When the marker is at the end, Add is used instead of Insert, so the list sees
                // an append.
                if (index == _coordinateList.Count)
                    _coordinateList.Add(co);
                else
                    _coordinateList.Insert(index, co);
            }
            else if(obj is AirspaceVolume)
            {
                // A zone becomes a FlightPoint carrying Zone in flight lists, and is inserted as
                // itself in airspace-element lists.
                AirspaceVolume area = obj as AirspaceVolume;
                object co = null;
                if (_coordinateList is EventedList<FlightPoint>)
                    co = new FlightPoint {Zone = area};
                else if (_coordinateList is EventedList<AirspaceElement>)
                    co = area;

                _selectObject = co;
                if (index == _coordinateList.Count)
                    _coordinateList.Add(co);
                else
                    _coordinateList.Insert(index, co);
            }
        }
        /// <summary>
        /// замкнуть контур
        /// </summary>
        void CloseList()
        {
            // The close marker is removed at once. After the Add below, the Changed handler
            // decides again whether it is still needed.
            _innerList.Remove(_closeObject);
            AirspaceElement point;
            // The first point is appended again. Map points are shared by reference and plain
            // coordinates are cloned, so the closing point is a separate instance.
            if (_coordinateList is EventedList<Coordinate>)
            {
                point = (_coordinateList as EventedList<Coordinate>)[0];
                if (!(point is MapPoint))
                    point = point.Clone() as Coordinate;
                _selectObject = point;
                _coordinateList.Add(point);
            }
            else if (_coordinateList is EventedList<FlightPoint>)
            {
                point = (_coordinateList as EventedList<FlightPoint>)[0].Point;
                if (!(point is MapPoint))
                    point = point.Clone() as Coordinate;
                _selectObject = new FlightPoint((Coordinate)point) { Purpose = SpecialPointPurpose.NewObject};
                _coordinateList.Add(_selectObject);
            }
            else if (_coordinateList is EventedList<AirspaceElement>)
            {
                // Airspace-element lists always get a clone of the first element.
                point = (_coordinateList as EventedList<AirspaceElement>)[0];
                point = point.Clone() as AirspaceElement;
                _selectObject = point;
                _coordinateList.Add(point);
            }
        }

        /// <summary>
        /// Обновить отображение точек
        /// </summary>
        private void UpdateView()
        {
            // Renders whichever editor is active. The other editor is refreshed when the user
            // switches to it, because the ListViewMode setter redraws.
            if (ListViewMode)
                UpdateListView();
            else
                UpdateRichTextBox();
        }
        /// <summary>
        /// Отобразить точки в виде textBox
        /// </summary>
        private void UpdateRichTextBox()
        {
            try
            {
                // In single mode the whole text is the one formatted coordinate, or empty when
                // there is none.
                if (!_editCoordinateListMode)
                    _textBox.Text = object.ReferenceEquals(null, _coordinate) ? "" : _coordinateFormat.ToString(_coordinate);
                else if (object.ReferenceEquals(null, _coordinateList))
                    _textBox.Text = "";
                else
                {
                    // The caret position is saved before the text is rewritten and then clamped to
                    // the new length, so a shorter text cannot push it out of range.
                    int start = _textBox.SelectionStart;

                    StringBuilder sb = new StringBuilder();
                    foreach (object o in _coordinateList)
                    {
                        // Flight points are shown through their Point. Elements with no coordinate
                        // are shown by their Code.
                        Coordinate co = o is Coordinate ? o as Coordinate : o is FlightPoint ? (o as FlightPoint).Point : null;
                        if (!object.ReferenceEquals(null, co))
                            sb.AppendLine(CoordinateToString(co));
                        else if (o is AirspaceElement)
                            sb.AppendLine((o as AirspaceElement).Code);
                    }
                    _textBox.Text = sb.ToString();
                    if (start > _textBox.Text.Length)
                        start = _textBox.Text.Length;
                    _textBox.SelectionStart = start;
                }
            }
            catch (Exception e)
            {
                Utils.Log.Add(e);
            }
        }
        /// <summary>
        /// Отобразить точки в виде listView
        /// </summary>
        private void UpdateListView()
        {
            // In single-coordinate mode the list view is left empty.
            if (!_editCoordinateListMode)
            {
                _listView.Items.Clear();
                return;
            }
            try
            {
                // All items are built first and then swapped in between BeginUpdate and EndUpdate,
                // so the list is not repainted for each item.
                List<ListViewItem> items = new List<ListViewItem>();

                if (!object.ReferenceEquals(null, _coordinateList))
                {
                    foreach (object o in _innerList)
                    {
                        ListViewItem li = new ListViewItem();
                        li.Tag = o;
                        if (object.ReferenceEquals(_closeObject, o))
                        {
                            li.Text = "Замкнуть";
                            li.ForeColor = Color.Red;
                        }
                        else if (object.ReferenceEquals(_insertNewPointObject, o))
                        {
                            li.Text = "Добавить";
                            li.ForeColor = Color.Blue;
                        }
                        else
                        {
                            if (o is FlightPoint)
                            {
                                FlightPoint fp = o as FlightPoint;
                                // A flight point that carries a zone is shown by the zone, even if
                                // it also has a point.
                                if (!object.ReferenceEquals(null, fp.Zone))
                                    li.Text = fp.Zone.ToString();
                                else if (!object.ReferenceEquals(null, fp.Point))
                                    li.Text = CoordinateToString(fp.Point);
                            }
                            else if (o is Coordinate)
                                li.Text = CoordinateToString(o as Coordinate);
                            else if (o is AirspaceElement)
                                li.Text = (o as AirspaceElement).Code;
                            li.ForeColor = _readOnly ? Color.DarkGray : Color.Black;
                        }
                        // Items that cannot be moved or edited, such as executed flight points,
                        // get a grey background. This happens only when editing is allowed.
                        if (!_readOnly && !CanDragListViewItem(li))
                            li.BackColor = Color.FromArgb(220, 220, 220);
                        // The selection is restored by reference to _selectObject, which the
                        // editing paths set to the item they changed.
                        if (object.ReferenceEquals(_selectObject, o))
                            li.Selected = true;
                        items.Add(li);
                    }
                }
                _listView.BeginUpdate();
                _listView.Items.Clear();
                if (items.Count > 0)
                    _listView.Items.AddRange(items.ToArray());
                _listView.EndUpdate();

                // While rerouting, every redraw also refreshes the route polyline on the chart.
                if (_isRerouting)
                {
                    UpdateNewRouteVisualizer();
                    // A "return to route" choice sets this request. It is handled here, after the
                    // appended points have reached the view, so EndRerouting sees the complete
                    // list.
                    if (_endReroutingRequest)
                    {
                        _endReroutingRequest = false;
                        EndRerouting();
                    }
                }
            }
            catch (Exception e)
            {
                Utils.Log.Add(e);
            }
        }
        /// <summary>
        /// Парсит текст или ListView(в зависимости от режима)
        /// </summary>
        private void ParseRichTextBox()
        {
            // Nothing is parsed when the current mode has no target.
            if (_editCoordinateListMode && object.ReferenceEquals(null, _coordinateList) || !_editCoordinateListMode && object.ReferenceEquals(null, _coordinate))
                return;

            string text = _textBox.Text;
            // Saved before the uppercase conversion, so Ctrl+Z restores exactly what was typed.
            _textBeforeParse = text;
            text = text.ToUpper();
            string message;
            bool? errorWarningSucceed;
            List<Coordinate> coordinates = CompletePointsList(_editCoordinateListMode, text, out message, out errorWarningSucceed);
            // A null or false result means parse errors. The messages are shown and the data stays
            // unchanged.
            if (!errorWarningSucceed.HasValue || !errorWarningSucceed.Value)
            {
                MessageBoxWindow.Show(message, "Сообщение");
                return;
            }

            // AfterParse is raised only when the target was actually set. A cancelled close prompt
            // or a failed validation returns false.
            bool changed = false;
            if (_editCoordinateListMode)
                changed = SetNewCoordinates(coordinates);
            else
                changed = SetNewCoordinate(coordinates.Count > 0 ? coordinates[0] : null);
            if (changed)
                RaiseAfterParseEvent();
        }
        /// <summary>
        /// заполняет список List(Coordinate)
        /// </summary>
        /// <param name="listMode"></param>
        /// <param name="text"></param>
        /// <param name="message">формируемое сообщение</param>
        /// <param name="errorWarningSucceed">false - есть ошибки</param>
        private List<Coordinate> CompletePointsList(bool listMode, string text, out string message, out bool? errorWarningSucceed)
        {
            // The result starts as success; any error below sets it to false and adds a line to
            // the message.
            errorWarningSucceed = true;
            message = "";
            // The text is parsed as a field-15 route, and its subfields are then filtered into the
            // fields list.
            Field15Field field = Field.Parse<Field15Field>(new ParseField15Settings(false, new ParseCoordinateFieldSettings(true)), text, 0, text.Length);
            List<Field> fields = new List<Field>();
            List<Coordinate> result = new List<Coordinate>();
            int i;
            bool addPoint;
            for (i = 0; i < field.Subfields.Count; i++)
            {
                if (field.Subfields[i] is PointField)
                {
                    addPoint = true;
                    PointField pointField = field.Subfields[i] as PointField;
                    // Points that the parser left unresolved get one more lookup on the map.
                    if (object.ReferenceEquals(null, pointField.Point))
                        pointField.FindPointOnMap(null);
                    // если введены одинаковые точки 
                    if (i - 1 > 0 && field.Subfields[i - 1] is PointField)
                    {
                        PointField pointFieldPrev = field.Subfields[i - 1] as PointField;
                        if (pointFieldPrev.IsMapPoint && !pointField.IsMapPoint && pointFieldPrev.Point == pointField.Point)
                            addPoint = false;
                    }
                    if (addPoint)
                        fields.Add(pointField);
                }
                // как бы выделение трассы
                if (listMode)
                {
                    if (field.Subfields[i] is TraceField)
                        fields.Add(field.Subfields[i]);
                    if ((field.Subfields[i] is ReservedWordField) && ((field.Subfields[i] as ReservedWordField).Type == ReservedWordType.FurtherByStateBorder))
                        fields.Add(field.Subfields[i]);
                }
            }
            // если нужна одна координата
            if (!listMode)
            {
                // In single mode the fields list holds only point fields. The first resolved point
                // is used, or an empty result if there is none.
                for (i = 0; i < fields.Count; i++)
                {
                    PointField p = fields[i] as PointField;
                    if (!object.ReferenceEquals(null, p.Point))
                    {
                        result.Add(p.Point);
                        break;
                    }
                }

                return result;
            }

            StringBuilder sb = new StringBuilder();
            for (i = 0; i < fields.Count; i++)
            {
                Field prevField = i - 1 >= 0 ? fields[i - 1] : null;
                Field field1 = fields[i];
                Field nextField = i + 1 < fields.Count ? fields[i + 1] : null;

                // A point directly followed by an airway or a border word is skipped here, because
                // that expansion adds it. Example: for "A R1 B", A is skipped, R1 adds A up to but
                // not including B, and then B is added.
                if (!object.ReferenceEquals(null, nextField) && (nextField is TraceField || nextField is ReservedWordField))
                    continue;

                if (field1 is PointField)
                {
                    PointField pointField = (PointField)field1;
                    // An unresolved point records an error but does not stop the loop, so all
                    // problems are reported together.
                    if (object.ReferenceEquals(null, pointField.Point))
                    {
                        errorWarningSucceed = false;
                        sb.AppendLine("Не удалось определить точку \"" + pointField.Value + "\"");
                    }
                    else
                        result.Add(pointField.Point);
                }
                else if (field1 is ReservedWordField)
                {
                    // граница
                    if (i - 1 < 0)
                    {
                        errorWarningSucceed = false;
                        sb.AppendLine("Должна предшеcтвовать точка");
                        i++;
                    }
                    else if (i + 1 >= fields.Count)
                    {
                        errorWarningSucceed = false;
                        sb.AppendLine("После должна быть указана точка");
                        i++;
                    }
                    else if (prevField.FieldType != FieldType.Point)
                    {
                        errorWarningSucceed = false;
                        sb.AppendLine("Должна предшеcтвовать точка");
                        i++;
                    }
                    else if (nextField.FieldType != FieldType.Point)
                    {
                        errorWarningSucceed = false;
                        sb.AppendLine("После должна быть указана точка");
                        i++;
                    }
                    else
                    {
                        PointField prevPointField = (PointField)prevField;
                        PointField nextPointField = (PointField)nextField;
                        if (object.ReferenceEquals(null, prevPointField.Point))
                        {
                            errorWarningSucceed = false;
                            sb.AppendLine(string.Format("Не удалось определить точку \"{0}\"", prevPointField.Value));
                            i++;
                            continue;
                        }
                        if (object.ReferenceEquals(null, nextPointField.Point))
                        {
                            errorWarningSucceed = false;
                            sb.AppendLine(string.Format("Не удалось определить точку \"{0}\"", nextPointField.Value));
                            i++;
                            continue;
                        }

                        // The border section between the two points comes from the map. The i++
                        // then skips the following point field in this loop.
                        List<Coordinate> stateBorderCoords = Manager.Map.GetStateBorderPart(prevPointField.Point, nextPointField.Point, true);
                        result.AddRange(stateBorderCoords);
                        i++;
                    }
                }
                else if (field1 is TraceField)
                {
                    // трасса
                    TraceField traceField = (TraceField)field1;
                    // An airway must be resolved and must have a resolved point on each side. The
                    // checks run in the same order as for the border.
                    Airway airway = traceField.Airway;
                    if (object.ReferenceEquals(null, airway))
                    {
                        errorWarningSucceed = false;
                        sb.AppendLine(string.Format("Не удалось определить трассу {0}", traceField.Value));
                        i++;
                    }
                    else if (i - 1 < 0)
                    {
                        errorWarningSucceed = false;
                        sb.AppendLine("Трассе должна предшеcтвовать точка");
                        i++;
                    } 
                    else if (i + 1 >= fields.Count)
                    {
                        errorWarningSucceed = false;
                        sb.AppendLine("После трассы должна быть указана точка");
                        i++;
                    }
                    else if (prevField.FieldType != FieldType.Point)
                    {
                        errorWarningSucceed = false;
                        sb.AppendLine("Трассе должна предшеcтвовать точка");
                        i++;
                    }
                    else if (nextField.FieldType != FieldType.Point)
                    {
                        errorWarningSucceed = false;
                        sb.AppendLine("После трассы должна быть указана точка");
                        i++;
                    } 
                    else
                    {
                        PointField prevPointField = (PointField)prevField;
                        PointField nextPointField = (PointField)nextField;
                        if (object.ReferenceEquals(null, prevPointField.Point))
                        {
                            errorWarningSucceed = false;
                            sb.AppendLine(string.Format("Не удалось определить точку \"{0}\"", prevPointField.Value));
                            i++;
                            continue;
                        }
                        if (object.ReferenceEquals(null, nextPointField.Point))
                        {
                            errorWarningSucceed = false;
                            sb.AppendLine(string.Format("Не удалось определить точку \"{0}\"", nextPointField.Value));
                            i++;
                            continue;
                        }

                        // Both end points must lie on the airway, and their positions in its point
                        // list set the range to copy.
                        int index1 = airway.Points.IndexOf(prevPointField.Point);
                        // точка не принадлежит трассе
                        if (index1 == -1)
                        {
                            errorWarningSucceed = false;
                            sb.AppendLine(string.Format("Точка \"{0}\" не принадлежит трассе \"{1}\"", prevPointField.Point, airway));
                            i++;
                        }
                        else
                        {
                            // In the forward direction, indexes 2 and 5 give GetRange(2, 3), which
                            // is the points at 2, 3 and 4.
                            int index2 = airway.Points.IndexOf(nextPointField.Point);
                            // точка не принадлежит трассе
                            if (index2 == -1)
                            {
                                errorWarningSucceed = false;
                                sb.AppendLine(string.Format("Точка \"{0}\" не принадлежит трассе \"{1}\"", nextPointField.Point, airway));
                                i++;
                            }
                            else
                            {
                                // The airway range is taken in the direction of travel. The end
                                // point is excluded and is added by the next iteration. For
                                // example, with indexes 5 and 2 the points at 5, 4 and 3 are added.
                                if (index1 <= index2)
                                    result.AddRange(airway.Points.GetRange(index1, index2 - index1));
                                else
                                    for (int k = index1; k > index2; k--)
                                        result.Add(airway.Points[k]);
                            }
                        }
                    }
                }
            }
            // The message is empty when every field was resolved.
            message = sb.ToString();

            return result;
        }
        /// <summary>
        /// установить координату из парсера
        /// </summary>
        /// <param name="coord"></param>
        private bool SetNewCoordinate(Coordinate coord)
        {
            // A null parse result or a missing target leaves the coordinate unchanged.
            if (object.ReferenceEquals(null, coord) || object.ReferenceEquals(null, _coordinate))
                return false;
            // A map point validates the new position first. Any message, whether an error or a
            // warning, is shown.
            if (_coordinate is MapPoint)
            {
                MapPoint mp = (MapPoint)_coordinate;
                ValidateResult vr = mp.ValidateProperty("", coord);
                if (!vr.Ok || !String.IsNullOrEmpty(vr.Message))
                {
                    // The message box is shown from a background thread after a delay and then
                    // marshalled to the UI thread, so this method returns before the box appears.
                    ParameterizedThreadStart ts = new ParameterizedThreadStart((object param) =>
                    {
                        // не убирать обязательно нужно таймаут
                        Thread.Sleep(TimeSpan.FromMilliseconds(500));
                        ControlsAndWindows.Common.GuiUtils.BeginInvoke(this, new Action(() =>
                        {
                            MessageBoxWindow.Show(param as string, "Установка \"Координат\"", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }), false);
                    });
                    Thread thread = new Thread(ts);
                    thread.IsBackground = true;
                    thread.Name = IdManager.Common.GetId("EditCoordinatesListControl.ShowErrorMessageBoxWindow");
                    thread.Start(vr.Message);
                }
                // On a failed validation the view is redrawn, which replaces the rejected text
                // with the unchanged coordinate.
                if (!vr.Ok)
                {
                    UpdateView();
                    return false;
                }
            }
            // Latitude and longitude are set inside one update, so listeners see a single change.
            // OnCoordinateChanged then redraws.
            _coordinate.BeginUpdate();
            _coordinate.Latitude = coord.Latitude;
            _coordinate.Longitude = coord.Longitude;
            _coordinate.EndUpdate(true);
            return true;
        }
        /// <summary>
        /// установить координаты из парсера
        /// </summary>
        /// <param name="coordinates"></param>
        private bool SetNewCoordinates(List<Coordinate> coordinates)
        {
            // When closing is checked and a list of at least 3 points is open, the user is asked:
            // Yes appends a clone of the first point, No keeps the list open, Cancel leaves the
            // list untouched.
            if (_checkClose && coordinates.Count >= 3 && coordinates[0] != coordinates[coordinates.Count - 1])
            {
                DialogResult res = MessageBoxWindow.Show("Список точек не замкнут. Замкнуть?", "Корректировка", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (res == DialogResult.Yes)
                    coordinates.Add((Coordinate)coordinates[0].Clone());
                else if (res == DialogResult.Cancel)
                    return false;
            }
            // The list is cleared and refilled inside one update. The parsed coordinates are
            // converted to the list's element type, and flight points are flagged NewObject.
            _coordinateList.BeginUpdate();
            _coordinateList.Clear();
            if (_coordinateList is EventedList<Coordinate>)
                (_coordinateList as EventedList<Coordinate>).AddRange(coordinates);
            else if (_coordinateList is EventedList<FlightPoint>)
                (_coordinateList as EventedList<FlightPoint>).AddRange(coordinates.ConvertAll<FlightPoint>(delegate(Coordinate c)
                {
                    return new FlightPoint(c) {Purpose = SpecialPointPurpose.NewObject};
                }));
            else if (_coordinateList is EventedList<AirspaceElement>)
                (_coordinateList as EventedList<AirspaceElement>).AddRange(coordinates);
            _coordinateList.EndUpdate();

            // Returns true whenever the list was replaced, even if the new content is the same as
            // the old.
            return true;
        }
        /// <summary>
        /// объект редактирования
        /// </summary>
        public void SetEditObject(object obj)
        {
            // Assigning the same object again does nothing, except for an AirspaceVolume, which is
            // always processed again.
            if (!object.ReferenceEquals(_editObject, obj) || obj is AirspaceVolume)
            {
                _editObject = obj;
                // _flight is null for anything other than a Flight. Rerouting and the
                // executed-point locks depend on it.
                _flight = obj as Flight;
                if (obj is Flight)
                {
                    // Flight routes, routes and airways are open paths, so they never get the
                    // close prompt.
                    CheckClose = false;
                    Flight flight = obj as Flight;
                    if (!object.ReferenceEquals(null, flight.FlightPlan))
                    {
                        CoordinateList = flight.FlightPlan.Points;
                        // Rerouting is offered only when the flight plan already has points.
                        EditRouteMode = flight.FlightPlan.Points.Count > 0;
                    }
                    else
                    {
                        CoordinateList = null; 
                        EditRouteMode = false;
                    }
                }

                else if (obj is FlightRoute)
                {
                    CheckClose = false;
                    FlightRoute flightRoute = obj as FlightRoute;
                    CoordinateList = flightRoute.Points;
                }
                else if (obj is Airway)
                {
                    CheckClose = false;
                    Airway airway = obj as Airway;
                    CoordinateList = airway.Points;
                }
                else if (obj is AirspaceVolume)
                {
                    AirspaceVolume airspaceVolume = obj as AirspaceVolume;
                    // Polygons are edited as a closed border list. Circles, ellipses and ring
                    // sectors are edited through their center coordinate only.
                    switch (airspaceVolume.ShapeType)
                    {
                        case VolumeShapeType.Polygon:
                            CheckClose = true;
                            CoordinateList = airspaceVolume.Border;
                            break;
                        case VolumeShapeType.Circle:
                        case VolumeShapeType.Ellipse:
                        case VolumeShapeType.SectorOfRing:
                            Coordinate = airspaceVolume.Center;
                            break;
                    }
                }
                else if (obj is IEventedList)
                    CoordinateList = obj as IEventedList;
                else if (obj is MeteoGridCell)
                    Coordinate = (obj as MeteoGridCell).LeftUpCorner;
                else if(obj is Coordinate)
                    Coordinate = obj as Coordinate;
                else
                {
                    // Unknown objects clear the target in whichever mode is active.
                    _editObject = null;
                    if (ListViewMode)
                        CoordinateList = null;
                    else
                        Coordinate = null;
                }
                // The control is disabled while there is nothing to edit.
                this.Enabled = !object.ReferenceEquals(null, _editObject);
            }
        }
        /// <summary>
        /// Удаление последней добавленной точки двойным щелчком правой кнопки по карте
        /// </summary>
        private void OnChartMouseDoubleClick(object sender, ChartMouseEventArgs e)
        {
            // In list mode, a right double-click removes the point just before the insert marker,
            // if that point can be moved.
            if (!_editCoordinateListMode)
                return;
            if (e.ChartMouseButtons == ChartMouseButtons.Right)
            {
                // Mirror and view indices are the same, so the item before the marker can be
                // checked in _listView.Items.
                int prevInsertPos = _innerList.IndexOf(_insertNewPointObject) - 1;
                bool canRemove = prevInsertPos >= 0 && CanDragListViewItem(_listView.Items[prevInsertPos]);
                if (canRemove)
                    _coordinateList.RemoveAt(prevInsertPos);
            }
        }
        /// <summary>
        /// Обраотка выбора координат на карте
        /// </summary>
        private void OnChartMouseClick(object sender, ChartMouseEventArgs e)
        {
            // Only single clicks are used here; double-clicks go to OnChartMouseDoubleClick.
            if (e.SourceEventArgs is MouseEventArgs && (e.SourceEventArgs as MouseEventArgs).Clicks != 1)
                return;
            // Left clicks add points. Right clicks are used only while rerouting, where they open
            // the route-command menu.
            if (e.ChartMouseButtons != ChartMouseButtons.Left && !(_isRerouting && e.ChartMouseButtons == ChartMouseButtons.Right)) 
                    return;

            // New points are inserted at the marker's position, which is also a coordinate-list
            // index.
            int insertPos = _innerList.IndexOf(_insertNewPointObject);
            try
            {
                bool addCoordinate = false;
                bool addCloseCoordinate = false;
                bool addMapPoints = false;
                bool addRouteSegments = false;
                bool addAirspaceVolumes = false;

                // What a click can offer depends on the edit object: flights and routes get
                // coordinates, map points, airway segments and zones; airways get map points only;
                // the other types get coordinates and map points.
                if (_editObject is Flight || _editObject is FlightRoute)
                {
                    addCoordinate = true;
                    addMapPoints = true;
                    addRouteSegments = true;
                    addAirspaceVolumes = true;
                }
                else if (_editObject is Airway)
                    addMapPoints = true;
                else if (_editObject is AirspaceVolume)
                {
                    addCoordinate = true;
                    // The "close zone" option is considered only for a polygon in list mode with
                    // closing enabled and at least 3 points.
                    addCloseCoordinate = _editCoordinateListMode && _checkClose && _coordinateList.Count >= 3;
                    addMapPoints = true;
                }
                else if (_editObject is IEventedList)
                {
                    addCoordinate = true;
                    addMapPoints = true;
                }
                else if (_editObject is MeteoGridCell || _editObject is Coordinate)
                {
                    addCoordinate = true;
                    addMapPoints = true;
                }

                List<object> selectObjects = new List<object>();

                // The clicked spot, in source coordinates, is itself one of the offered options.
                Coordinate selectCoordinate = new Coordinate(e.XOnSource, e.YOnSource);
                if (addCoordinate)
                    selectObjects.Add(selectCoordinate);
                // The close option is offered only when appending at the end and the click lies
                // within 6 pixels of the first point. Example: first point at panel (100,100) and
                // a click at (104,103) is 5 pixels away, so it is offered.
                if (addCloseCoordinate && insertPos >= _coordinateList.Count)
                {
                    Coordinate c = _coordinateList[0] as Coordinate;
                    ChartPoint cnt = _chart.Convert(ChartUnit.Panel, new ChartPoint(ChartUnit.Source, c.X, c.Y), null, null);
                    if (Math.Sqrt((e.X - cnt.X) * (e.X - cnt.X) + (e.Y - cnt.Y) * (e.Y - cnt.Y)) <= 6)
                        selectObjects.Add(new Pair<string, Coordinate>("Замкнуть зону", c, true));
                }

                // The objects under the cursor are taken from the chart visualizers that were hit.
                List<object> objs = e.Visualizers.Count > 0 ? (List<object>)Visualizer.GetTargetObjects(e.Visualizers) : new List<object>();
                // сначала добавляем точки
                if (addMapPoints)
                {
                    // сначала точки
                    List<MapPoint> points = objs.FindAll(delegate(object o)
                       {
                           return o is MapPoint;
                       }).ConvertAll<MapPoint>(delegate(object o)
                       {
                           return o as MapPoint;
                       });
                    MapPoint prev = null;
                    // The map point just before the marker is the start point for airway
                    // suggestions.
                    if (addRouteSegments && _coordinateList.Count > 0 && insertPos > 0)
                    {
                        object o = _coordinateList[insertPos - 1];
                        if (o is MapPoint)
                            prev = o as MapPoint;
                        else if (o is FlightPoint)
                            prev = (o as FlightPoint).Point as MapPoint;
                    }
                    for (int j = 0; j < points.Count; j++)
                    {
                        MapPoint point = points[j];
                        selectObjects.Add(point);
                        if (addRouteSegments && !object.ReferenceEquals(null, prev))
                        {
                            // For each airway that connects the previous point and the clicked
                            // one, a labelled option is added that inserts the airway's points.
                            SortedList<Airway, List<MapPoint>> airways = Manager.Map.GetPointsByAirways(prev, point, false, true);
                            foreach (KeyValuePair<Airway, List<MapPoint>> pair in airways)
                                selectObjects.Add(new Pair<string, List<MapPoint>>(prev + "-" + point + " по трассе " + pair.Key, pair.Value, true));
                        }
                    }
                }
                #region Перепрокладка
                // While rerouting and appending at the end, the first coordinate option is matched
                // to a plan point, either by equality or within 6 pixels. A "return to route"
                // option is then offered that appends the rest of the plan from that point.
                if (_isRerouting && insertPos >= _coordinateList.Count) // только добавление в конец
                {
                    for (int i = 0; i < selectObjects.Count; i++)
                    {
                        if (selectObjects[i] is Coordinate)
                        {
                            Coordinate coordinate = (Coordinate)selectObjects[i];
                            FlightPoint flightPoint = _flight.FlightPlan.Points.Find(delegate(FlightPoint p) { return p.Point == coordinate; });
                            // найден с близким расстоянием до точки
                            if (object.ReferenceEquals(null, flightPoint))
                            {
                                for (int j = 0; j < _flight.FlightPlan.Points.Count; j++)
                                {
                                    Coordinate co = _flight.FlightPlan.Points[j].Point;
                                    if (object.ReferenceEquals(null, co))
                                        continue;
                                    ChartPoint cnt = _chart.Convert(ChartUnit.Panel, new ChartPoint(ChartUnit.Source, co.X, co.Y), null, null);
                                    if (Math.Sqrt((e.X - cnt.X) * (e.X - cnt.X) + (e.Y - cnt.Y) * (e.Y - cnt.Y)) <= 6)
                                    {
                                        flightPoint = _flight.FlightPlan.Points[j];
                                        break;
                                    }
                                }
                            }
                            if (!object.ReferenceEquals(null, flightPoint))
                            {
                                int flightPointIndex = Utils.GetIndexByRE(_flight.FlightPlan.Points, flightPoint);
                                // If the list already ends with that plan point, the offered
                                // remainder starts after it, so the point is not added twice.
                                if (_coordinateList.Count > 0 && object.ReferenceEquals(_coordinateList[_coordinateList.Count - 1], flightPoint))
                                    flightPointIndex++;
                                List<FlightPoint> newPoints = new List<FlightPoint>();
                                for(int j = flightPointIndex; j < _flight.FlightPlan.Points.Count; j++)
                                    newPoints.Add(_flight.FlightPlan.Points[j]);
                                // The option is placed right after the matched coordinate, and the
                                // scan stops after the first match.
                                i++;
                                if (i >= selectObjects.Count)
                                    selectObjects.Add(new Pair<string, List<FlightPoint>>(flightPoint + " - вернуться на маршрут", newPoints, true));
                                else
                                    selectObjects.Insert(i, new Pair<string, List<FlightPoint>>(flightPoint + " - вернуться на маршрут", newPoints, true));
                                break;
                            }
                        }
                    }
                }
                #endregion Перепрокладка

                if (addAirspaceVolumes)
                {
                    // добавляем зоны
                    List<VolumeType> allowedTypes = new List<VolumeType>(new VolumeType[] { VolumeType.FIR, VolumeType.AirportSpace, VolumeType.ConstraintsZone});
                    List<AirspaceVolume> volumes = objs.FindAll(delegate(object o) { return o is AirspaceVolume && allowedTypes.Contains((o as AirspaceVolume).Type); }).ConvertAll<AirspaceVolume>(delegate(object o) { return o as AirspaceVolume; });

                    selectObjects.AddRange(volumes);
                }

                // A right click while rerouting offers the finish and cancel commands, plus
                // removal of the last point when that point can be moved.
                if (_isRerouting && e.ChartMouseButtons == ChartMouseButtons.Right)
                {
                    selectObjects.Add("Завершить редактирование маршрута");
                    selectObjects.Add("Отменить редактирование маршрута");
                    int prevInsertPos = _innerList.IndexOf(_insertNewPointObject) - 1;
                    bool canRemove = prevInsertPos >= 0 && CanDragListViewItem(_listView.Items[prevInsertPos]);
                    if (canRemove)
                        selectObjects.Add("Удалить последнюю точку маршрута");
                }

                // With nothing under the cursor and no options, the click is ignored.
                if (selectObjects.Count == 0)
                    return;
                // A single non-command option is applied at once, without opening a menu.
                if (selectObjects.Count == 1 && !(selectObjects[0] is string))
                {
                    if (ListViewMode)
                        AppendNew(selectObjects[0]);
                    else
                        AppendText(selectObjects[0]);
                    return;
                }

                // The choice menu is provided by the map window, looked up by name. Without that
                // window the click does nothing.
                MapWindow mapWindow = ZENDALOR.App.Current.GetElement<MapWindow>("MapChartWindow");
                if (object.ReferenceEquals(null, mapWindow))
                    return;

                mapWindow.ShowChooseElementsContextMenuStrip(e.LocationOnScreen, selectObjects, delegate(MenuItem chooseTSI)
                {
                    object tag = chooseTSI.Tag;
                    if (tag is string)
                    {
                        // Commands are matched by their text, so these strings must stay identical
                        // to the ones added above.
                        if (tag.ToString() == "Завершить редактирование маршрута")
                        {
                            EndRerouting();
                            return;
                        }
                        else if (tag.ToString() == "Отменить редактирование маршрута")
                        {
                            EndRerouting(true);
                            return;
                        }
                        else if (tag.ToString() == "Удалить последнюю точку маршрута")
                        {
                            int prevInsertPos = _innerList.IndexOf(_insertNewPointObject) - 1;
                            bool canRemove = prevInsertPos >= 0 && CanDragListViewItem(_listView.Items[prevInsertPos]);
                            if (canRemove)
                                _coordinateList.RemoveAt(prevInsertPos);
                            return;
                        }
                    }
                    
                    #region Перепрокладка
                    if (tag is Pair<string, List<FlightPoint>>)
                    {
                        List<FlightPoint> value = (tag as Pair<string, List<FlightPoint>>).Second;

                        // The request makes UpdateListView end rerouting after the appended points
                        // have been drawn.
                        _endReroutingRequest = true;

                        if (ListViewMode)
                            AppendNew(value);
                        else
                            AppendText(value);
                    }
                    #endregion Перепрокладка
                    #region MapPoints (Трасса между двумя точками)
                    else if (tag is Pair<string, List<MapPoint>>)
                    {
                        List<MapPoint> value = (tag as Pair<string, List<MapPoint>>).Second;
                        if (ListViewMode)
                            AppendNew(value);
                        else
                            AppendText(value);
                    }
                    #endregion
                    #region Fir и другие зоны
                    else if (tag is AirspaceVolume)
                    {
                        AirspaceVolume value = tag as AirspaceVolume;
                        // Fir и другие зоны просто добавляются
                        if (ListViewMode)
                            AppendNew(value);
                        else
                            AppendText(value);
                    }
                    #endregion Fir и другие зоны
                    #region Координата
                    else
                    {
                        Coordinate value = null;
                        if (tag is Pair<string, Coordinate>)
                            value = (tag as Pair<string, Coordinate>).Second;
                        else if (tag is Coordinate)
                            value = tag as Coordinate;
                        if (!object.ReferenceEquals(null, value))
                        {
                            // Plain coordinates are cloned, so the list never holds the same
                            // instance as the chart click or the list's first point.
                            if (!(value is MapPoint))
                                value = value.Clone() as Coordinate;
                            if (ListViewMode)
                                AppendNew(value);
                            else
                                AppendText(value);
                        }
                    }
                    #endregion Координата
                });
            }
            catch (Exception exc)
            {
                Utils.Log.Add(exc);
            }
        }
        /// <summary>
        /// добавляет текст (set/append)
        /// </summary>
        void AppendText(object obj)
        {
            // The text to insert is built from the object: each map point gets its code and a line
            // break in list mode, a coordinate is formatted the same way, and anything else uses
            // ToString plus CRLF.
            if (object.ReferenceEquals(null, obj))
                return;
            string s = "";
            if (obj is List<MapPoint>)
            {
                List<MapPoint> list = (obj as List<MapPoint>);
                for (int i = 0; i < list.Count; i++)
                    s += CoordinateToString(list[i], _editCoordinateListMode, _editCoordinateListMode);
            }
            else if (obj is Coordinate)
                s = CoordinateToString(obj as Coordinate, _editCoordinateListMode, _editCoordinateListMode);
            else
                s = obj.ToString() + "\r\n";

            string text = _textBox.Text;
            // In list mode the text replaces the selection at the caret.
            if (_editCoordinateListMode)
            {
                int start = Math.Max(0, _textBox.SelectionStart);
                int length = Math.Max(0, _textBox.SelectionLength);
                int line = _textBox.GetLineFromCharIndex(start); // line number
                int lineStart = _textBox.GetFirstCharIndexFromLine(line);// Index character line
                string temp = "";
                // If the caret line already holds text before the caret, a line break is added
                // first, so the new point starts its own line.
                if (lineStart != -1 && start > lineStart)
                    temp = start == lineStart ? "" : text.Substring(lineStart, start - lineStart);
                if (!string.IsNullOrEmpty(temp))
                    temp = temp.Trim().Trim(new char[] { '\r', '\n' });
                if (temp.Length > 0)
                    s = "\r\n" + s;
                // The new text is spliced in as: text before the caret, the inserted text, then
                // the text after the selection.
                text = (start == 0 ? "" : text.Substring(0, start)) + s + (start + length < text.Length ? text.Substring(start + length) : "");
                _textBox.Text = text;
                // The caret is moved to just after the inserted text, clamped to the text length.
                if (start + s.Length <= _textBox.Text.Length)
                    _textBox.SelectionStart = start + s.Length;
                else
                    _textBox.SelectionStart = _textBox.Text.Length;
            }
            else
            {
                // In single-coordinate mode the whole text is replaced by the one coordinate.
                _textBox.Text = s;
                _textBox.SelectionStart = _textBox.Text.Length;
            }
        }
        /// <summary>
        /// преобразовтаь Coordinate в строку
        /// </summary>
        string CoordinateToString(Coordinate c, bool addCode = true, bool addNewLine = false)
        {
            // A map point with addCode set is written as its code, a slash, and the formatted
            // coordinate, for example "CODE/" followed by the formatted position. A null
            // coordinate gives an empty string.
            return object.ReferenceEquals(null, c) ? "" : ((c is MapPoint && addCode ? (c as MapPoint).Code + "/" : "") + _coordinateFormat.ToString(c) + (addNewLine ? "\r\n" : ""));
        }
        /// <summary>
        /// Для текста из внешних редакторов
        /// </summary>
        /// <param name="text"></param>
        private static void ExecuteParseFreeText(string text)
        {
            // Parses free-form text, merges point names that span several words, and offers named
            // but unknown coordinates to be added to the map as new points.
            List<PointField> pointsFields = new List<PointField>();
            // The first settings flag passed here is true, where CompletePointsList passes false.
            Field15Field field = Field.Parse<Field15Field>(new ParseField15Settings(true, new ParseCoordinateFieldSettings(true)), text, 0, text.Length);

            field.FindAllSubFieldsByType(pointsFields, true);
            int i;
            // When a map point is followed by a plain coordinate at the same position, the
            // coordinate field is dropped.
            for(i= 0; i < pointsFields.Count - 1; i++)
            {
                if(!object.ReferenceEquals(null, pointsFields[i].Point) && !object.ReferenceEquals(null, pointsFields[i + 1].Point) && 
                    pointsFields[i].IsMapPoint && !pointsFields[i + 1].IsMapPoint && pointsFields[i].Point == pointsFields[i + 1].Point)
                {
                    pointsFields.RemoveAt(i + 1);
                }
            }
            int t;
            // Runs of unresolved fields that hold only a name are merged into the name of the next
            // resolved point. Example: the words "NORTH" and "GATE" before a coordinate become a
            // single name covering "NORTH GATE" in the source text.
            for (i = 0; i < pointsFields.Count - 1; i++)
            {
                if (object.ReferenceEquals(null, pointsFields[i].Point))
                {
                    List<PointNameField> list = new List<PointNameField>();
                    while (i < pointsFields.Count && object.ReferenceEquals(null, pointsFields[i].Point) && 
                        pointsFields[i].Subfields.Count == 1 && pointsFields[i].Subfields[0].FieldType == FieldType.PointName)
                    {
                        list.Add(pointsFields[i].Subfields[0] as PointNameField);
                        pointsFields.RemoveAt(i);
                    }
                    if (i < pointsFields.Count && !object.ReferenceEquals(null, pointsFields[i].Point))
                    {
                        if (!object.ReferenceEquals(null, pointsFields[i][FieldType.PointName, false]))
                        {
                            list.Add(pointsFields[i][FieldType.PointName, false] as PointNameField);
                        }
                        // The merged name spans from the start of the first collected name to the
                        // end of the last one. It is cut from the original text, so the spaces
                        // between the words are kept.
                        t = list[0].StartIndex;
                        int t1 = list[list.Count - 1].End;
                        pointsFields[i].Subfields.RemoveAll(delegate(Field f) { return f.FieldType == FieldType.PointName; });
                        pointsFields[i].Subfields.Insert(0, new PointNameField().Custom(t, t1 - t, text.Substring(t, t1 - t)));
                        // The point field is rebuilt from its changed subfields.
                        pointsFields[i].SetBySubfields(false, false, text);
                    }
                }
            }
            List<MapPoint> points = new List<MapPoint>();
            for (i = 0; i < pointsFields.Count; i++)
            {
                // Each resolved plain coordinate with a usable name becomes a candidate map point,
                // with that name as its code and type VORDME. The name "гт", with dots removed, is
                // excluded.
                if (!object.ReferenceEquals(null, pointsFields[i].Point) && !pointsFields[i].IsMapPoint)
                {
                    string name = "";
                    if (!object.ReferenceEquals(null, pointsFields[i][FieldType.PointName, false]))
                        name = pointsFields[i][FieldType.PointName, false].Value;
                    if (!string.IsNullOrEmpty(name) && name.Replace(".", "").Trim() != "гт")
                    {
                        MapPoint tempMapPoint = new MapPoint(pointsFields[i].Point) { Name = name, Code = name, Type = FacilityType.VORDME };
                        // A candidate is not added when the map already has that code or when an
                        // earlier field produced the same code.
                        MapPoint co = ZENDALOR.Map.Current.FindPoint(tempMapPoint.Code, null);
                        if (object.ReferenceEquals(null, co))
                        {
                            co = points.Find(delegate(MapPoint mp) { return mp.Code == tempMapPoint.Code; });
                            if (object.ReferenceEquals(null, co))
                                points.Add(tempMapPoint);
                        }
                        pointsFields[i].FindPointOnMap(null);
                    }
                }
            }

  
            // The user chooses which candidates to keep. The chosen points are added to the map
            // under a lock on its point list, and then every field is looked up on the map again.
            if (points.Count > 0)
            {
                AddPointsFromTextWindow window = new AddPointsFromTextWindow();
                window.SelectedPoints.AddRange(points);
                window.MapPointsListViewHandler.SetItems(points, null);
                window.ShowDialogForm(() =>
                    {
                        if (window.SelectedPoints.Count == 0) 
                            return;
                        lock (ZENDALOR.Map.Current.Points)
                            ZENDALOR.Map.Current.Points.AddRange(window.SelectedPoints);

                        for (int j = 0; j < pointsFields.Count; j++)
                            pointsFields[j].FindPointOnMap(null);
                    }, null, true, true, true, FormBorderStyle.Sizable, null, "AddPointsFromTextWindow", null, true);
            }
        }

        #region Перепрокладка воздушного судна
        /// <summary>
        /// Перепрокладка воздушного судна
        /// </summary>
        public void BeginRerouting()
        {
            // Rerouting needs a flight. It also cannot start while the chart is in input mode and
            // this control is not the one using it.
            if (object.ReferenceEquals(null, _flight))
                return;
            if (AllowAppendFromMapChart == false && !object.ReferenceEquals(null, _chart) && _chart.InInputMode)
            {
                MessageBoxWindow.Show(_chart.InputAction, "Сообщение");
                return;
            }
            // The flag is set before map input is enabled, so GetInputByChartActionText returns
            // the rerouting message for the chart.
            IsRerouting = true;
            // Executed points are fixed and cannot be moved. They are kept to lock them and to
            // draw the flown part in red.
            _executedPoints.Clear();
            _executedPoints.AddRange(_flight.FlightPlan.GetExecutedPoints());
            // The flight is selected so that it is shown while its route is being edited.
            if (!ZENDALOR.FlightManager.IsFlightSelected(_flight))
                ZENDALOR.FlightManager.SelectedFlights.Add(_flight);
            // The working list is a new list holding only the executed points, so the flight plan
            // stays unchanged until EndRerouting.
            CoordinateList = new EventedList<FlightPoint>(_executedPoints.ToArray());
            // Map input must be enabled after the CoordinateList assignment, because that setter
            // turns it off.
            AllowAppendFromMapChart = true;
        }
        /// <summary>
        /// Закончить перепрокладка воздушного судна
        /// </summary>
        public void EndRerouting(bool cancel = false)
        {
            if (object.ReferenceEquals(null, _flight))
                return;

            try
            {
                // The chart input message and the route polyline are removed, whether rerouting
                // was confirmed or cancelled.
                if (!object.ReferenceEquals(null, _chart))
                    _chart.InputAction = null;
                // удаляем визуализатор маршрута
                if (!object.ReferenceEquals(null, _newRouteVisualizer))
                {
                    _newRouteVisualizer.SetChart(null, false);
                    _newRouteVisualizer = null;
                }
                if (!cancel)
                {
                    // меняем план полета на новый список точек
                    try
                    {
                        bool change = false;
                        // The plan is replaced only when the working list has at least one
                        // unreported point. A list of executed points alone changes nothing.
                        for (int i = 0; i < _coordinateList.Count; i++)
                        {
                            if (!(_coordinateList[i] as FlightPoint).Reported)
                            {
                                change = true;
                                break;
                            }
                        }
                        if (change)
                        {
                            EventedList<FlightPoint> list = _coordinateList as EventedList<FlightPoint>;
                            list.ForEach(delegate(FlightPoint fp)
                            {
                                // Points that are not map points get NewObject added to their
                                // existing flags with |=.
                                if (!(fp.Point is MapPoint))
                                    fp.Purpose |= SpecialPointPurpose.NewObject;
                            });
                            // The plan points are replaced in one update, and the flight is then
                            // recalculated for the new route.
                            _flight.FlightPlan.Points.BeginUpdate();
                            _flight.FlightPlan.Points.Clear();
                            _flight.FlightPlan.Points.AddRange(list);
                            _flight.FlightPlan.Points.EndUpdate();
                            _flight.Calculate();
                        }
                    }
                    catch (Exception exc)
                    {
                        Utils.Log.Add(exc);
                        // A failed replacement is logged and reported to the user. Rerouting still
                        // ends below.
                        MessageBoxWindow.Show("Не удалось изменить маршрут", "Сообщение");
                    }
                }
                _executedPoints.Clear();
            }
            catch (Exception exc)
            {
                Utils.Log.Add(exc);
            }
            try
            {
                // The flag is cleared before the list is switched back, so the redraw from that
                // switch does not recreate the polyline. The setter also turns map input off.
                IsRerouting = false;
                CoordinateList = _flight.FlightPlan.Points;
            }
            catch (Exception exc)
            {
                Utils.Log.Add(exc);
            }
            // The event is raised in every outcome once a flight is set.
            RaiseEndFlightReroutingEvent();
        }
        /// <summary>
        /// Polyline showing the route being built while rerouting. It is created lazily and removed
        /// in EndRerouting.
        /// </summary>
        PolylineVisualizer _newRouteVisualizer = null;
        /// <summary>
        /// Creates the polyline on first use and then refreshes its points on every redraw during
        /// rerouting.
        /// </summary>
        private void UpdateNewRouteVisualizer()
        {
            if (!_isRerouting)
                return;
            if (object.ReferenceEquals(null, _newRouteVisualizer))
            {
                // The route is drawn green with a high ZIndex, so it appears above the other chart
                // elements.
                _newRouteVisualizer = new PolylineVisualizer();

                // присваиваем полилинии стиль
                _newRouteVisualizer.Style = new PolylineStyle(10000, new PenInfo(Color.Green, 2.0f,1,65535), null, 0, double.MaxValue);
                _newRouteVisualizer.IsBackground = false;
                _newRouteVisualizer.ZIndex = 1000;
                _newRouteVisualizer.PointsRadius = 3.0f;

                // показываем полилинию
                _newRouteVisualizer.SetChart(_chart, true);
            }
            try
            {
                List<PointF> list = new List<PointF>();

                // The points are copied in source coordinates, so the chart converts them itself.
                for (int i = 0; i < _coordinateList.Count; i++)
                {
                    FlightPoint flightPoint = _coordinateList[i] as FlightPoint;
                    list.Add(new PointF((float)flightPoint.Point.X, (float)flightPoint.Point.Y));
                }
                _newRouteVisualizer.Points.BeginUpdate();
                _newRouteVisualizer.Points.Clear();
                _newRouteVisualizer.Points.AddRange(list);
                _newRouteVisualizer.PartsPens.Clear();
                PenInfo penInfo = new PenInfo(Color.Red, 3.0f, 1, 65535);
                // Segments 0 to n−2 join the n executed points and get a red pen. Example: 4
                // executed points → entries 0, 1 and 2.
                for (int i = 0; i < _executedPoints.Count - 1; i++)
                    _newRouteVisualizer.PartsPens.Add(i, penInfo);
                _newRouteVisualizer.Points.EndUpdate();
            }
            catch (Exception e)
            {
                Utils.Log.Add(e);
            }
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Frees the designer components container along with the control.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._buttonsTLP = new System.Windows.Forms.TableLayoutPanel();
            this._editCancelButton = new System.Windows.Forms.Button();
            this._parseButton = new System.Windows.Forms.Button();
            this._textBoxButton = new System.Windows.Forms.Button();
            this._appendFromMapChartChB = new System.Windows.Forms.CheckBox();
            this._listViewButton = new System.Windows.Forms.Button();
            this._editorsPanel = new System.Windows.Forms.Panel();
            this._textBox = new System.Windows.Forms.TextBox();
            this._listView = new SListView();
            this._bottomTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._okButton = new System.Windows.Forms.Button();
            this._cancelButton = new System.Windows.Forms.Button();
            this._toolTip = new System.Windows.Forms.ToolTip(this.components);
            this._tableLayoutPanel.SuspendLayout();
            this._buttonsTLP.SuspendLayout();
            this._editorsPanel.SuspendLayout();
            this._bottomTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _tableLayoutPanel
            // 
            this._tableLayoutPanel.ColumnCount = 1;
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanel.Controls.Add(this._buttonsTLP, 0, 0);
            this._tableLayoutPanel.Controls.Add(this._editorsPanel, 0, 1);
            this._tableLayoutPanel.Controls.Add(this._bottomTableLayoutPanel, 0, 2);
            this._tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this._tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            this._tableLayoutPanel.RowCount = 3;
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanel.Size = new System.Drawing.Size(335, 150);
            this._tableLayoutPanel.TabIndex = 0;
            // 
            // _buttonsTLP
            // 
            this._buttonsTLP.ColumnCount = 5;
            this._buttonsTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._buttonsTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._buttonsTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._buttonsTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._buttonsTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._buttonsTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this._buttonsTLP.Controls.Add(this._editCancelButton, 1, 0);
            this._buttonsTLP.Controls.Add(this._parseButton, 0, 0);
            this._buttonsTLP.Controls.Add(this._textBoxButton, 3, 0);
            this._buttonsTLP.Controls.Add(this._appendFromMapChartChB, 2, 0);
            this._buttonsTLP.Controls.Add(this._listViewButton, 4, 0);
            this._buttonsTLP.Dock = System.Windows.Forms.DockStyle.Fill;
            this._buttonsTLP.Location = new System.Drawing.Point(0, 0);
            this._buttonsTLP.Margin = new System.Windows.Forms.Padding(0);
            this._buttonsTLP.Name = "_buttonsTLP";
            this._buttonsTLP.RowCount = 1;
            this._buttonsTLP.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._buttonsTLP.Size = new System.Drawing.Size(335, 25);
            this._buttonsTLP.TabIndex = 3;
            // 
            // _editCancelButton
            // 
            this._editCancelButton.AutoSize = true;
            this._editCancelButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._editCancelButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this._editCancelButton.Location = new System.Drawing.Point(80, 0);
            this._editCancelButton.Margin = new System.Windows.Forms.Padding(0);
            this._editCancelButton.MinimumSize = new System.Drawing.Size(80, 0);
            this._editCancelButton.Name = "_editCancelButton";
            this._editCancelButton.Size = new System.Drawing.Size(80, 25);
            this._editCancelButton.TabIndex = 0;
            this._editCancelButton.Text = "Изменить";
            this._editCancelButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._editCancelButton.UseVisualStyleBackColor = true;
            // 
            // _parseButton
            // 
            this._parseButton.AutoSize = true;
            this._parseButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._parseButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this._parseButton.Location = new System.Drawing.Point(0, 0);
            this._parseButton.Margin = new System.Windows.Forms.Padding(0);
            this._parseButton.MinimumSize = new System.Drawing.Size(80, 0);
            this._parseButton.Name = "_parseButton";
            this._parseButton.Size = new System.Drawing.Size(80, 25);
            this._parseButton.TabIndex = 0;
            this._parseButton.Text = "Принять";
            this._parseButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._parseButton.UseVisualStyleBackColor = true;
            // 
            // _textBoxButton
            // 
            this._textBoxButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this._textBoxButton.FlatAppearance.BorderSize = 2;
            this._textBoxButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._textBoxButton.Location = new System.Drawing.Point(280, 3);
            this._textBoxButton.Name = "_textBoxButton";
            this._textBoxButton.Size = new System.Drawing.Size(23, 19);
            this._textBoxButton.TabIndex = 2;
            this._toolTip.SetToolTip(this._textBoxButton, "Текстовый редактор");
            this._textBoxButton.UseVisualStyleBackColor = true;
            // 
            // _appendFromMapChartChB
            // 
            this._appendFromMapChartChB.AutoSize = true;
            this._appendFromMapChartChB.Dock = System.Windows.Forms.DockStyle.Fill;
            this._appendFromMapChartChB.Location = new System.Drawing.Point(163, 4);
            this._appendFromMapChartChB.Margin = new System.Windows.Forms.Padding(3, 4, 3, 3);
            this._appendFromMapChartChB.Name = "_appendFromMapChartChB";
            this._appendFromMapChartChB.Size = new System.Drawing.Size(111, 18);
            this._appendFromMapChartChB.TabIndex = 1;
            this._appendFromMapChartChB.Text = "Ввод по карте";
            this._appendFromMapChartChB.UseVisualStyleBackColor = true;
            // 
            // _listViewButton
            // 
            this._listViewButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this._listViewButton.FlatAppearance.BorderSize = 2;
            this._listViewButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._listViewButton.Location = new System.Drawing.Point(309, 3);
            this._listViewButton.Name = "_listViewButton";
            this._listViewButton.Size = new System.Drawing.Size(23, 19);
            this._listViewButton.TabIndex = 2;
            this._toolTip.SetToolTip(this._listViewButton, "Табличный редактор");
            this._listViewButton.UseVisualStyleBackColor = true;
            // 
            // _editorsPanel
            // 
            this._editorsPanel.Controls.Add(this._textBox);
            this._editorsPanel.Controls.Add(this._listView);
            this._editorsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._editorsPanel.Location = new System.Drawing.Point(0, 25);
            this._editorsPanel.Margin = new System.Windows.Forms.Padding(0);
            this._editorsPanel.Name = "_editorsPanel";
            this._editorsPanel.Size = new System.Drawing.Size(335, 96);
            this._editorsPanel.TabIndex = 8;
            // 
            // _textBox
            // 
            this._textBox.AcceptsReturn = true;
            this._textBox.AcceptsTab = true;
            this._textBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this._textBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this._textBox.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._textBox.HideSelection = false;
            this._textBox.Location = new System.Drawing.Point(0, 0);
            this._textBox.Margin = new System.Windows.Forms.Padding(0);
            this._textBox.Multiline = true;
            this._textBox.Name = "_textBox";
            this._textBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this._textBox.Size = new System.Drawing.Size(335, 96);
            this._textBox.TabIndex = 6;
            // 
            // _listView
            // 
            this._listView.AllowDrop = true;
            this._listView.Dock = System.Windows.Forms.DockStyle.Fill;
            this._listView.FullRowSelect = true;
            this._listView.HideSelection = false;
            this._listView.Location = new System.Drawing.Point(0, 0);
            this._listView.Margin = new System.Windows.Forms.Padding(0);
            this._listView.Name = "_listView";
            this._listView.ShowItemToolTips = true;
            this._listView.Size = new System.Drawing.Size(335, 96);
            this._listView.TabIndex = 7;
            this._listView.UseCompatibleStateImageBehavior = false;
            this._listView.View = System.Windows.Forms.View.Details;
            // 
            // _bottomTableLayoutPanel
            // 
            this._bottomTableLayoutPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._bottomTableLayoutPanel.AutoSize = true;
            this._bottomTableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._bottomTableLayoutPanel.ColumnCount = 2;
            this._bottomTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this._bottomTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this._bottomTableLayoutPanel.Controls.Add(this._okButton, 0, 0);
            this._bottomTableLayoutPanel.Controls.Add(this._cancelButton, 1, 0);
            this._bottomTableLayoutPanel.Location = new System.Drawing.Point(173, 121);
            this._bottomTableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this._bottomTableLayoutPanel.Name = "_bottomTableLayoutPanel";
            this._bottomTableLayoutPanel.RowCount = 1;
            this._bottomTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._bottomTableLayoutPanel.Size = new System.Drawing.Size(162, 29);
            this._bottomTableLayoutPanel.TabIndex = 9;
            // 
            // _okButton
            // 
            this._okButton.AutoSize = true;
            this._okButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._okButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this._okButton.Location = new System.Drawing.Point(3, 3);
            this._okButton.MinimumSize = new System.Drawing.Size(75, 0);
            this._okButton.Name = "_okButton";
            this._okButton.Size = new System.Drawing.Size(75, 23);
            this._okButton.TabIndex = 0;
            this._okButton.Text = "Ok";
            this._okButton.UseVisualStyleBackColor = true;
            // 
            // _cancelButton
            // 
            this._cancelButton.AutoSize = true;
            this._cancelButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._cancelButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this._cancelButton.Location = new System.Drawing.Point(84, 3);
            this._cancelButton.MinimumSize = new System.Drawing.Size(75, 0);
            this._cancelButton.Name = "_cancelButton";
            this._cancelButton.Size = new System.Drawing.Size(75, 23);
            this._cancelButton.TabIndex = 1;
            this._cancelButton.Text = "Отмена";
            this._cancelButton.UseVisualStyleBackColor = true;
            // 
            // EditCoordinatesListControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._tableLayoutPanel);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MinimumSize = new System.Drawing.Size(335, 150);
            this.Name = "EditCoordinatesListControl";
            this.Size = new System.Drawing.Size(335, 150);
            this._tableLayoutPanel.ResumeLayout(false);
            this._tableLayoutPanel.PerformLayout();
            this._buttonsTLP.ResumeLayout(false);
            this._buttonsTLP.PerformLayout();
            this._editorsPanel.ResumeLayout(false);
            this._editorsPanel.PerformLayout();
            this._bottomTableLayoutPanel.ResumeLayout(false);
            this._bottomTableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
        private System.Windows.Forms.TextBox _textBox;
        private System.Windows.Forms.CheckBox _appendFromMapChartChB;
        private System.Windows.Forms.Button _parseButton;
        private System.Windows.Forms.Panel _editorsPanel;
        private System.Windows.Forms.ListView _listView;
        private System.Windows.Forms.Button _textBoxButton;
        private System.Windows.Forms.Button _editCancelButton;
        private System.Windows.Forms.TableLayoutPanel _buttonsTLP;
        private System.Windows.Forms.TableLayoutPanel _bottomTableLayoutPanel;
        private System.Windows.Forms.Button _okButton;
        private System.Windows.Forms.Button _cancelButton;
        private System.Windows.Forms.Button _listViewButton;
        private System.Windows.Forms.ToolTip _toolTip;

        #endregion

    }

}

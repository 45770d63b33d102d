/*
 * Shows GIS map objects in a grouped list, runs a chosen static processing method on a background
 * worker, and shows the result either as new list items or as text in the lower pane. The
 * constructor sets up columns and groups and fills the function combo. InitializeEvents wires the
 * keyboard shortcuts and the double click. StartStop and the worker handlers share _worker and
 * _currentMethod: the button cancels while _worker is set and starts a new run otherwise, and the
 * completion handler clears both. Static helpers build offset side segments around a polyline and
 * write coordinate lists as tab-separated text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using BaseCommonLibrary;
using Chart.OpenGL;
using ZENDALOR;
using Visualization.OpenGL;

namespace ControlsAndWindows
{
    public class EditGisMapObjectsWindow : ToolWindow
    {
        /// <summary>
        /// Function entries shown in the combo, each a label taken from the method's
        /// AttachmentAttribute paired with the method itself.
        /// </summary>
        private List<Pair<string, MethodInfo>> _methods = new List<Pair<string, MethodInfo>>();
        private ListView _listView;
        private ListViewHandler _listViewHandler;

        /// <summary>
        /// Non-null exactly while a run is active, from StartStop until OnWorkerRunWorkerCompleted.
        /// StartStop uses it to choose between cancelling and starting.
        /// </summary>
        private BackgroundWorker _worker;
        /// <summary>
        /// The method the worker invokes. It is captured when the run starts, so changing the combo
        /// during a run does not affect it.
        /// </summary>
        private Pair<string, MethodInfo> _currentMethod;
        private ToolStripButton _openBorderTSB;
        private IContainer components;
        private SplitContainer _splitContainer;
        private SpecialListView _specialListView;
        private TextBox _textBox;
        private ToolStripButton _startStopTSB;
        private ToolStripComboBox _functionsTSCB;
        private ToolStripLabel _progressLabel;

        public EditGisMapObjectsWindow()
        {
            InitializeComponent();

            // In the designer only the layout is built, because the handler, resources and
            // services used below are for run time.
            if (DesignMode)
                return;

            _listViewHandler = new ListViewHandler("GisMapObjects", true);
            // An object's group name is its type's attachment text, the same text used as the key
            // of the groups added below, so each item lands in its type's group.
            _listViewHandler.GetItemGroupMethod = o => EnumHandler.GetEnumAttachment((o as GisMapObject).Type).ToString();
            // Registers UpdateListViewItem as the routine that fills the subitem texts for
            // GisMapObject rows.
            _listViewHandler.UpdateListViewItemMethods.Add(new Tuple<Type, UpdateListViewItem>(typeof(GisMapObject), UpdateListViewItem));
            _listViewHandler.Columns = new List<ColumnHeaderInfo>();
            _listViewHandler.AddColumn("Image", "", 20, false, false, true);
            _listViewHandler.AddColumn("Type", "Тип", 150, false, false, true);
            _listViewHandler.AddColumn("Name", "Название", 200, false, false, true);
            _listViewHandler.AddColumn("Points", "Кол. точек", 100, false, false, true);
            _listViewHandler.AddColumn("Semantics", "Кол. семантик", 100, false, false, true);
            _listViewHandler.AddColumn("SubObjects", "Кол. подобъектов", 100, false, false, true);
            _listViewHandler.AddColumn("BottomScale", "Min Zoom", 100, false, false, true);
            _listViewHandler.AddColumn("TopScale", "Max Zoom", 100, false, false, true);
            _listViewHandler.AddColumn("Caption", "Текст", 300, false, false, true);
            _listViewHandler.SetColumnsDisplayIndexes();
            _listViewHandler.SpecialListView = _specialListView;

            _listView = _specialListView.ListView;
            _listViewHandler.ListView.MultiSelect = true;

            _startStopTSB.Image = Resources.AllImages["control_play_blue.png"];

            // Adds one group per GisMapObjectType value, keyed and titled by its attachment text.
            foreach (GisMapObjectType type in EnumHandler.GetEnumValues(typeof(GisMapObjectType)))
            {
                _listView.Groups.Add(new ListViewGroup(EnumHandler.GetEnumAttachment(type).ToString(), EnumHandler.GetEnumAttachment(type).ToString()));
            }

            // Only methods with an AttachmentAttribute whose attachment is non-null and has
            // non-empty text become functions. Only the first such attribute is read.
            foreach (MethodInfo method in GisMapObjectsService.GetMethods())
            {
                var attributes = method.GetCustomAttributes(typeof(AttachmentAttribute), false);
                if (attributes.Length > 0)
                {
                    AttachmentAttribute attribute = attributes[0] as AttachmentAttribute;
                    if (attribute != null && !ReferenceEquals(null, attribute.Attachment) && !string.IsNullOrEmpty(attribute.Attachment.ToString()))
                    {
                        _methods.Add(new Pair<string, MethodInfo>(attribute.Attachment.ToString(), method, true));
                    }
                }
            }
            // Sets the combo's first entry as the default selection.
            _functionsTSCB.Items.AddRange(_methods.ToArray());
            _functionsTSCB.SelectedIndex = 0;

            _specialListView.ToolStrip.Items.Add(_startStopTSB);
            _specialListView.ToolStrip.Items.Add(_functionsTSCB);
            _specialListView.ToolStrip.Items.Add(_progressLabel);

            _openBorderTSB = new ToolStripButton();
            _openBorderTSB.Text = "Открыть границу";
            _openBorderTSB.Click += (s, e) =>
            {
                // Loads a border polygon from a fixed path. The code that follows splits it into
                // the pieces that fall within GisMap.Bounds.
                var border = Map.Current.LoadBorder(@"D:\Work\vendor\ZendalorOrvd\_Debug\Data\GC\russia_bnd.txt");
                var points = new List<Coordinate>(border.Border);
                //1. выравнивание
                int minLongIndex = 0;
                // Finds the index of the point with the smallest longitude. When several points
                // tie, the first one wins because the comparison is strict.
                for (int i = 1; i < points.Count; i++)
                {
                    if (points[i].Longitude < points[minLongIndex].Longitude)
                    {
                        minLongIndex = i;
                    }
                }
                // Rotates the list so that this point comes first. For example, with five points
                // and minLongIndex 3, the order p0..p4 becomes p3, p4, p0, p1, p2.
                var left = points.GetRange(0, minLongIndex);
                points.RemoveRange(0, minLongIndex);
                points.AddRange(left);
                left = null;
                
                //2. ищем куски
                var res = new List<List<Coordinate>>();
                // Collects runs of consecutive points that lie inside the map bounds, with the
                // edges counted as inside. Each run is prefixed with the point before it and ends
                // with the first point after it that is outside. With points 0 to 5 and only 2 and
                // 3 inside, the piece is [p1, p2, p3, p4].
                for (int i = 0; i < points.Count; i++)
                {
                    if (GisMap.Bounds.MinX <= points[i].Longitude && points[i].Longitude <= GisMap.Bounds.MaxX &&
                        GisMap.Bounds.MinY <= points[i].Latitude && points[i].Latitude <= GisMap.Bounds.MaxY)
                    {
                        if (left == null)
                        {
                            left = new List<Coordinate>();
                            res.Add(left);
                            // When the first point is inside, the point before it is taken from
                            // the end of the list, because the border is treated as closed.
                            if (i == 0)
                                left.Add(points[points.Count - 1]);
                            else
                                left.Add(points[i - 1]);
                        }
                        // Here left points to the open run. It is reset to null after an outside
                        // point closes the run, so the next inside point starts a new piece.
                        left.Add(points[i]);  
                    }
                    else if (left != null)
                    {
                        left.Add(points[i]);
                        left = null;
                    }
                }
                // Writes the list of pieces to a fixed output path with the binary serializer.
                BaseCommonLibrary.StaticSerializer.SerializeToBinary(@"D:\Work\vendor\ZendalorOrvd\_Debug\Data\GC\russia_bnd_parts.txt", res);
            };
            _specialListView.ToolStrip.Items.Add(_openBorderTSB);

            Header = "Обработка файлов Gis-ов";
            ImageKey = "map_edit.png";
            InitializeEvents();
        }

        private void InitializeEvents()
        {
            Load += (s, e) =>
                        {
                            // The visual style is applied on Load rather than in the constructor.
                            VisualStyle.Apply(this);
                        };

            _startStopTSB.Click += (s, e) =>
                                       {
                                           StartStop();
                                       };

            _listView.PreviewKeyDown += (s, e) =>
                                            {
                                                // Delete removes every selected object from the
                                                // handler's items. BeginUpdate and EndUpdate enclose
                                                // all the removals.
                                                if (e.KeyCode == Keys.Delete)
                                                {
                                                    if (_listView.SelectedItems.Count > 0)
                                                    {
                                                        var selected = _listViewHandler.GetSelectedItems<GisMapObject>();
                                                        _listViewHandler.BeginUpdate();
                                                        for (int i = 0; i < selected.Count; i++)
                                                        {
                                                            _listViewHandler.Items.Remove(selected[i]);
                                                        }
                                                        _listViewHandler.EndUpdate();
                                                    }
                                                }
                                                // Ctrl+S saves every listed object, not only the
                                                // selected ones, as a GisMap. The save is abandoned
                                                // if the dialog is cancelled or returns an empty
                                                // name.
                                                if (e.Control && e.KeyCode == Keys.S)
                                                {
                                                    var save = new SaveFileDialog();
                                                    save.Filter = "Файлы географической подложки (*.dat)|*.dat";
                                                    save.FilterIndex = 0;
                                                    save.InitialDirectory = @"D:\Temp\Gis";
                                                    string fileName = "";
                                                    if (save.ShowDialog() == DialogResult.OK)
                                                    {
                                                        fileName = save.FileName;
                                                    }
                                                    if (string.IsNullOrEmpty(fileName))
                                                        return;

                                                    // The projection is cloned once and used for every
                                                    // object. The conversion changes the objects in
                                                    // place, so copies of the items are converted and
                                                    // saved; the items in the list keep their own
                                                    // coordinates for the next save.
                                                    var projection = Coordinate.Projection.Clone();
                                                    var objects = new List<GisMapObject>();
                                                    for (int i = 0; i < _listViewHandler.Items.Count; i++)
                                                    {
                                                        // Each copy is built with the GisMapObject
                                                        // constructor that takes another object.
                                                        objects.Add(new GisMapObject(_listViewHandler.Items[i] as GisMapObject));
                                                    }

                                                    for (int i = 0; i < objects.Count; i++)
                                                    {
                                                        var obj = objects[i];
                                                        GisMapObject.ChangeXYInGisMapObjectToLatLon(projection, obj);
                                                        // Sub-objects are converted separately, one call for
                                                        // each, after their parent object.
                                                        for (int j = 0; j < obj.SubObjects.Count; j++)
                                                        {
                                                            GisMapObject.ChangeXYInGisMapObjectToLatLon(projection, obj.SubObjects[j]);
                                                        }
                                                    }

                                                    var res = new GisMap();
                                                    res.Objects.AddRange(objects);
                                                    StaticSerializer.SerializeToBinary(fileName, res);
                                                }
                                                // Ctrl+V replaces every map object visualizer on the
                                                // map chart with new ones for the selected objects.
                                                // It does nothing here when the chart element is
                                                // missing.
                                                if (e.Control && e.KeyCode == Keys.V)
                                                {
                                                    var chart = App.Current.GetElement<OpenGLChart>("MapChart");
                                                    if (!ReferenceEquals(null, chart))
                                                    {
                                                        var items = _listViewHandler.GetSelectedItems<GisMapObject>();
                                                        var visualizers = chart.Visualizers;
                                                        var mapVisualzers = new List<MapObjectVisualizer>();
                                                        // The map visualizers are collected first and
                                                        // removed in a second loop, so the chart's
                                                        // Visualizers list is not changed while it is being
                                                        // indexed.
                                                        for (int i = 0; i < visualizers.Count; i++)
                                                        {
                                                            if (visualizers[i] is MapObjectVisualizer)
                                                            {
                                                                mapVisualzers.Add(visualizers[i] as MapObjectVisualizer);
                                                            }
                                                        }
                                                        // BeginUpdate and EndUpdate enclose all the removals
                                                        // and additions, and then a background update is
                                                        // started with the Shift reason.
                                                        chart.BeginUpdate();
                                                        for (int i = 0; i < mapVisualzers.Count; i++)
                                                        {
                                                            chart.RemoveVisualizer(mapVisualzers[i], true);
                                                        }
                                                        for (int i = 0; i < items.Count; i++)
                                                        {
                                                            new MapObjectVisualizer() { MapObject = items[i] }.SetChart(chart, false);
                                                        }
                                                        chart.EndUpdate(false);
                                                        chart.StartBackgroundUpdate(UpdateBackgroundReason.Shift);
                                                        // Returning here stops Ctrl+Shift+V from also
                                                        // running the Shift+V branch, but only when the
                                                        // chart was found.
                                                        return;
                                                    }
                                                }
                                                // Shift+V passes the selected object to the map
                                                // chart manager's SelectObject, with this window as
                                                // the second argument.
                                                if (e.Shift && e.KeyCode == Keys.V)
                                                {
                                                    var selector = App.Current.GetElement<MapChartManager>("MapChartManager");
                                                    if (!ReferenceEquals(null, selector))
                                                    {
                                                        var obj = _listViewHandler.GetSelectedItem<GisMapObject>();
                                                        selector.SelectObject(obj, this, true);
                                                    }
                                                }
                                            };

            _listView.MouseDoubleClick += (s, e) =>
                                              {
                                                  // A double click lists the code, name and both
                                                  // values of every semantic of the first selected
                                                  // object in a message box. An object with no
                                                  // semantics gives an empty message.
                                                  if (_listView.SelectedItems.Count > 0)
                                                  {
                                                      var obj = _specialListView.ListView.SelectedItems[0].Tag as GisMapObject;
                                                      if (ReferenceEquals(null, obj))
                                                          return;
                                                      string text = "";
                                                      foreach (var semantic in obj.Semantics)
                                                      {
                                                          text += string.Format("SemanticCode: {0}\r\nSemanticName: {1}\r\nDoubleSemanticValue: {2}\r\nFullSemanticValue: {3}\r\n\r\n",
                                                              semantic.SemanticCode, semantic.SemanticName, semantic.DoubleSemanticValue, semantic.FullSemanticValue);
                                                      }
                                                      MessageBoxWindow.Show(text, "Сообщение", MessageBoxButtons.OK, MessageBoxIcon.None);
                                                  }
                                              };
        }

        /// <summary>
        /// Exposes the list handler to callers. It is hidden from the property grid and from
        /// designer serialization.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ListViewHandler ListViewHandler
        {
            get { return _listViewHandler; }
        }

        private void StartStop()
        {
            // A second click during a run only asks for cancellation. The button state and _worker
            // are reset later in OnWorkerRunWorkerCompleted, not here.
            if (!ReferenceEquals(null, _worker))
            {
                _worker.CancelAsync();
            }
            else
            {
                // With nothing selected in the combo, the click does nothing.
                if (!ReferenceEquals(null, _functionsTSCB.SelectedItem))
                {
                    var method = _functionsTSCB.SelectedItem as Pair<string, MethodInfo>;
                    _currentMethod = method;

                    // A new worker is made for each run, and its handlers are removed again in the
                    // completion handler.
                    _worker = new BackgroundWorker();
                    _worker.WorkerReportsProgress = true;
                    _worker.WorkerSupportsCancellation = true;
                    _worker.DoWork += OnWorkerDoWork;
                    _worker.RunWorkerCompleted += OnWorkerRunWorkerCompleted;
                    _worker.ProgressChanged += OnWorkerProgressChanged;
                    _worker.RunWorkerAsync();

                    // The button switches to its stop look. OnWorkerRunWorkerCompleted sets the
                    // play look back.
                    _startStopTSB.Image = Resources.AllImages["control_stop_blue.png"];
                    _startStopTSB.Text = "Остановить";
                    _startStopTSB.ToolTipText = "Остановить обработку";
                }
            }
        }

        /// <summary>
        /// Runs on the worker thread. The chosen method is invoked as static with the worker and
        /// the DoWorkEventArgs, so it can report progress, check for cancellation and set e.Result.
        /// </summary>
        private void OnWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            _currentMethod.Second.Invoke(null, new object[] { sender, e });
        }

        private void OnWorkerProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The processing method must pass a non-null user state with each progress report,
            // because its text becomes the label.
            _progressLabel.Text = e.UserState.ToString();
        }

        private void OnWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The handler reads the worker from sender so it can remove its handlers from that
            // same instance.
            var worker = sender as BackgroundWorker;
            if (ReferenceEquals(null, worker))
                return;

            worker.DoWork -= OnWorkerDoWork;
            worker.ProgressChanged -= OnWorkerProgressChanged;
            worker.RunWorkerCompleted -= OnWorkerRunWorkerCompleted;

            // A cancelled or failed run shows nothing, but the reset below still happens.
            if (!e.Cancelled && e.Error == null)
            {
                // A GisMap result replaces the list contents with its objects, and the header
                // shows how many were loaded.
                if (e.Result is GisMap)
                {
                    var res = e.Result as GisMap;
                    if (!ReferenceEquals(null, res))
                    {
                        _listViewHandler.SetItems(res.Objects, null);
                        Header = "Загружено - " + res.Objects.Count;
                    }
                }
                else if (e.Result is string)
                {
                    var text = e.Result as string;
                    // An empty or null string is replaced with a fixed placeholder, so the text
                    // pane never ends up blank after a run.
                    if (string.IsNullOrEmpty(text))
                        text = "Пусто";
                    _textBox.Text = text;
                }
            }
            // Whatever the outcome, the button goes back to its play state and the run state is
            // cleared, so the next click starts a new run.
            _startStopTSB.Image = Resources.AllImages["control_play_blue.png"];
            _startStopTSB.Text = "Выполнить";
            _startStopTSB.ToolTipText = "Запустить обработку";
            _worker = null;
            _currentMethod = null;
        }

        private void UpdateListViewItem(ListViewItem listViewItem, object item)
        {
            // The direct cast assumes this routine is only called for GisMapObject items, as
            // registered in the constructor.
            var obj = (GisMapObject)item;

            // Each column is filled only when the row has a subitem with that key.
            if (listViewItem.SubItems.ContainsKey("Type"))
            {
                listViewItem.SubItems["Type"].Text = obj.Type.ToString();
            }
            if (listViewItem.SubItems.ContainsKey("Name"))
            {
                listViewItem.SubItems["Name"].Text = Utils.RP(obj.Name);
            }
            if (listViewItem.SubItems.ContainsKey("Points"))
            {
                // The point count is shown as half the entries in List, zero-padded to five
                // digits. For example, 14 entries show as 00007.
                listViewItem.SubItems["Points"].Text = (obj.List.Count / 2).ToString("00000");
            }
            if (listViewItem.SubItems.ContainsKey("Semantics"))
            {
                // A count of zero is shown as empty text rather than 0.
                listViewItem.SubItems["Semantics"].Text = obj.Semantics.Count == 0 ? "" : obj.Semantics.Count.ToString();
            }
            if (listViewItem.SubItems.ContainsKey("SubObjects"))
            {
                listViewItem.SubItems["SubObjects"].Text = obj.SubObjects.Count == 0 ? "" : obj.SubObjects.Count.ToString("00");
            }
            if (listViewItem.SubItems.ContainsKey("BottomScale"))
            {
                // The scales are zero-padded to eight digits, so a text sort of the column matches
                // numeric order. For example, 500 shows as 00000500.
                listViewItem.SubItems["BottomScale"].Text = obj.BottomScale.ToString("00000000");
            }
            if (listViewItem.SubItems.ContainsKey("TopScale"))
            {
                listViewItem.SubItems["TopScale"].Text = obj.TopScale.ToString("00000000");
            }
            if (listViewItem.SubItems.ContainsKey("Caption"))
            {
                var caption = obj.GetCaption();
                listViewItem.SubItems["Caption"].Text = string.IsNullOrEmpty(caption) ? "" : caption;
            }

            // Repaints only this row, and only when the item already belongs to a list view.
            if (!ReferenceEquals(null, listViewItem.ListView))
            {
                listViewItem.ListView.RedrawItems(listViewItem.Index, listViewItem.Index, false);
            }
        }

        /// <summary>
        /// Works out the two side segments at distance width for each pair of consecutive points.
        /// Any exception is logged rather than passed to the caller.
        /// </summary>
        public static List<List<Coordinate>> GetBorderAreaFromPoints(List<Coordinate> points, double width)
        {
            var result = new List<List<Coordinate>>();
            try
            {
                var first = new List<Part>();
                var second = new List<Part>();
                // A polyline of n points gives n-1 segments. first holds each segment's side from
                // Part 0 and second its side from Part 1.
                for (int i = 0; i < points.Count - 1; i++)
                {
                    var c1 = points[i];
                    var c2 = points[i + 1];
                    var parts = GetPartsForSegment(c1, c2, width);
                    first.Add(parts[0]);
                    second.Add(parts[1]);
                }
                var points_forward = new List<Coordinate>();
                // Joins consecutive side segments at the intersection of their lines, starting
                // with the first segment's start point and ending with the last segment's end
                // point. For three points this gives four corner points.
                for (int i = 0; i < first.Count - 1; i++)
                {
                    var f1 = first[i];
                    var f2 = first[i + 1];

                    if (i == 0)
                    {
                        points_forward.Add(f1.First);
                    }

                    var pointF11 = new PointD(f1.First.X, f1.First.Y);
                    var pointF12 = new PointD(f1.Second.X, f1.Second.Y);

                    var pointF21 = new PointD(f2.First.X, f2.First.Y);
                    var pointF22 = new PointD(f2.Second.X, f2.Second.Y);

                    var line1 = Line.LineFromTwoPoints(pointF11, pointF12);
                    var line2 = Line.LineFromTwoPoints(pointF21, pointF22);

                    var p = Line.GetInteresectionPoint(line1, line2);
                    points_forward.Add(new Coordinate(p.X, p.Y));

                    if (i == first.Count - 2)
                    {
                        points_forward.Add(f2.Second);
                    }
                }
                var text = CoordinateListToString(points_forward, points);
                text += "\r\n";
            }
            catch (Exception e)
            {
                Utils.Log.Add(e);
            }
            return result;
        }

        public static List<Part> GetPartsForSegment(Coordinate c1, Coordinate c2, double width)
        {
            // Both points must be non-null and different, and width must be positive. Each check
            // throws before any geometry is computed.
            if (ReferenceEquals(null, c1))
            {
                throw new ArgumentNullException("c1");
            }
            if (ReferenceEquals(null, c2))
            {
                throw new ArgumentNullException("c2");
            }
            if (c1 == c2)
            {
                throw new ArgumentNullException("Точки c1, c2 не должны совпадать", "c1, c2");
            }
            if (width <= 0)
            {
                throw new ArgumentNullException("Ширина должна быть больше 0", "segmentWidth");
            }
            var result = new List<Part>();
            var p0 = new PointD(c1.X, c1.Y);
            var p1 = new PointD(c2.X, c2.Y);
            // Lines are drawn through each endpoint perpendicular to the segment. The points at
            // distance width on both sides of p0 and of p1 become the ends of the side segments.
            var line1 = Line.LineFromTwoPoints(p0, p1);
            var line0 = Line.GetPerpendicularLine(line1, p0);
            var line2 = Line.GetPerpendicularLine(line1, p1);
            var points = Line.GetPointsByDistance(line0, p0, width);
            var points2 = Line.GetPointsByDistance(line2, p1, width);

            var p10 = new Coordinate(points[0].X, points[0].Y);
            var p11 = new Coordinate(points2[0].X, points2[0].Y);
            var p20 = new Coordinate(points[1].X, points[1].Y);
            var p21 = new Coordinate(points2[1].X, points2[1].Y);

            // If the line from points[0] to points2[0] does not cross the original segment, both
            // lie on the same side and are paired. Otherwise the pairs are crossed, so each Part
            // stays on one side of the segment.
            if (ReferenceEquals(null, Segment.GetInteresectionPoint(points[0], points2[0], p0, p1)))
            {
                result.Add(new Part() { First = p10, Second = p11 });
                result.Add(new Part() { First = p20, Second = p21 });
            }
            else
            {
                result.Add(new Part() { First = p10, Second = p21 });
                result.Add(new Part() { First = p20, Second = p11 });
            }

            return result;
        }

        /// <summary>
        /// Writes one line per point, latitude then longitude, separated by a tab.
        /// </summary>
        public static string CoordinateListToString(List<Coordinate> points)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < points.Count; i++)
            {
                sb.AppendLine(string.Format("{0}\t{1}", points[i].Latitude, points[i].Longitude));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Writes the two lists side by side, one line per index, with latitude and longitude from
        /// each. points2 must have at least as many entries as points.
        /// </summary>
        public static string CoordinateListToString(List<Coordinate> points, List<Coordinate> points2)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < points.Count; i++)
            {
                sb.AppendLine(string.Format("{0}\t{1}\t{2}\t{3}", points[i].Latitude, points[i].Longitude, points2[i].Latitude, points2[i].Longitude));
            }
            return sb.ToString();
        }

        #region helper classes

        /// <summary>
        /// One side segment of an offset pair, with its start and end coordinates.
        /// </summary>
        public class Part
        {
            public Coordinate First { get; set; }
            public Coordinate Second { get; set; }
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only when disposing is true and the container
            // exists. The base class then does its own cleanup.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            _splitContainer = new SplitContainer();
            _specialListView = new SpecialListView();
            _textBox = new TextBox();
            _startStopTSB = new ToolStripButton();
            _functionsTSCB = new ToolStripComboBox();
            _progressLabel = new ToolStripLabel();
            _splitContainer.Panel1.SuspendLayout();
            _splitContainer.Panel2.SuspendLayout();
            _splitContainer.SuspendLayout();
            SuspendLayout();
            // 
            // _splitContainer
            // 
            _splitContainer.Dock = DockStyle.Fill;
            _splitContainer.FixedPanel = FixedPanel.Panel2;
            _splitContainer.Location = new Point(0, 20);
            _splitContainer.Margin = new Padding(0);
            _splitContainer.Name = "_splitContainer";
            _splitContainer.Orientation = Orientation.Horizontal;
            // 
            // _splitContainer.Panel1
            // 
            _splitContainer.Panel1.Controls.Add(_specialListView);
            // 
            // _splitContainer.Panel2
            // 
            _splitContainer.Panel2.Controls.Add(_textBox);
            _splitContainer.Size = new Size(269, 370);
            _splitContainer.SplitterDistance = 267;
            _splitContainer.TabIndex = 1;
            // 
            // _specialListView
            // 
            _specialListView.Dock = DockStyle.Fill;
            _specialListView.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            _specialListView.Location = new Point(0, 0);
            _specialListView.Margin = new Padding(0);
            _specialListView.Name = "_specialListView";
            _specialListView.Size = new Size(269, 267);
            _specialListView.TabIndex = 0;
            // 
            // _textBox
            // 
            _textBox.AcceptsReturn = true;
            _textBox.AcceptsTab = true;
            _textBox.Dock = DockStyle.Fill;
            _textBox.Font = new Font("Courier New", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            _textBox.HideSelection = false;
            _textBox.Location = new Point(0, 0);
            _textBox.Multiline = true;
            _textBox.Name = "_textBox";
            _textBox.ScrollBars = ScrollBars.Both;
            _textBox.Size = new Size(269, 99);
            _textBox.TabIndex = 0;
            // 
            // _startStopTSB
            // 
            _startStopTSB.ImageTransparentColor = Color.Magenta;
            _startStopTSB.Margin = new Padding(2, 1, 0, 2);
            _startStopTSB.Size = new Size(82, 22);
            _startStopTSB.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            _startStopTSB.Name = "_startStopTSB";
            _startStopTSB.Text = "Выполнить";
            _startStopTSB.ToolTipText = "Запустить обработку";
            // 
            // _functionsTSCB
            // 
            _functionsTSCB.DropDownStyle = ComboBoxStyle.DropDownList;
            _functionsTSCB.AutoSize = false;
            _functionsTSCB.Name = "_functionsTSCB";
            _functionsTSCB.Width = 350;
            // 
            // _progressLabel
            // 
            _progressLabel.Name = "_progressLabel";
            _progressLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // EditGisMapObjectsWindow
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(_splitContainer);
            Margin = new Padding(0);
            Name = "EditGisMapObjectsWindow";
            Size = new Size(269, 390);
            _splitContainer.Panel1.ResumeLayout(false);
            _splitContainer.Panel2.ResumeLayout(false);
            _splitContainer.Panel2.PerformLayout();
            _splitContainer.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion
    }
}

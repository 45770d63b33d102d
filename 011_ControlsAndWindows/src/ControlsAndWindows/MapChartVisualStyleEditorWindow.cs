/*
 * Provides a tool window for choosing, editing, copying, deleting, saving and applying map chart
 * styles, plus an editor for a style's list of extra flight route colors. The toolbar combo box
 * holds the styles, and its selection is the single source of truth that GetCurrentStyle reads for
 * the toolbar and accept button actions. Changing the selection goes through SetCurrentStyle,
 * which stores the style in _currentStyle and feeds both the property grid and the color list. The
 * color list edits _currentStyle.Flights.FlightRouteColors directly and is rebuilt from that list
 * after each structural change. The accept button makes the selected style the global
 * MapChartStyle.MapChart and restyles the live chart in the background.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BaseCommonLibrary;
using Chart.OpenGL;
using Visualization.OpenGL;

namespace ControlsAndWindows
{
    public partial class MapChartVisualStyleEditorWindow : ToolWindow
    {
        /// <summary>
        /// Backs ShowFlightRouteColorsEditor; the panels are only switched through the property
        /// setter, so assign the property rather than this field.
        /// </summary>
        private bool _showFlightRouteColorsEditor = false;
        /// <summary>
        /// Style shown in the property grid and color list; the color handlers check it for null
        /// because it stays null until a style is first selected.
        /// </summary>
        private MapChartStyle _currentStyle = null;

        public MapChartVisualStyleEditorWindow()
        {
            InitializeComponent();

            // The designer already sets FullRowSelect and HideSelection; setting them again here
            // keeps the list view keeping its selection visible while focus is elsewhere.
            _propertyGridCover.PropertyGrid.PropertySort = PropertySort.CategorizedAlphabetical;
            _fligthRouteColorsListView.FullRowSelect = true;
            _fligthRouteColorsListView.HideSelection = false;

            _addTSB.Image = ZENDALOR.Resources.AllImages["add.png"];
            _deleteTSB.Image = ZENDALOR.Resources.AllImages["cross.png"];
            _saveTSB.Image = ZENDALOR.Resources.AllImages["disk.png"];
            _resetTSB.Image = ZENDALOR.Resources.AllImages["arrow_refresh.png"];
            _addFlightRouteColorButton.Image = ZENDALOR.Resources.AllImages["add.png"];
            _deleteFlightRouteColorButton.Image = ZENDALOR.Resources.AllImages["cross.png"];
            _showFlightRouteColorsEditorTSB.Image = ZENDALOR.Resources.AllImages["color_swatch.png"];
            // Going through the setter collapses the color panel and unchecks the toolbar button,
            // so the window opens on the property grid.
            ShowFlightRouteColorsEditor = false;

            Header = "Редактор стилей карты";
            ImageKey = "paintbrush.png";

            InitializeEvents();
        }

        #region Видимость

        public bool ShowFlightRouteColorsEditor
        {
            get
            {
                return _showFlightRouteColorsEditor;
            }
            set
            {
                // Exactly one split panel is visible: true hides the property grid and shows the
                // color list, false does the opposite.
                _showFlightRouteColorsEditor = value;

                _splitContainer.Panel1Collapsed = _showFlightRouteColorsEditor;
                _splitContainer.Panel2Collapsed = !_showFlightRouteColorsEditor;
                _showFlightRouteColorsEditorTSB.Checked = _showFlightRouteColorsEditor;
            }
        }

        #endregion

        #region События

        private void InitializeEvents()
        {
            // Filling the combo box selects the active style, and because the SelectedIndexChanged
            // handler is already attached, that selection runs SetCurrentStyle before the list
            // refresh below.
            Load += (s, e) =>
                    {
                        ZENDALOR.VisualStyle.Apply(this);
                        CompleteStylesComboBox();
                        UpdateFligthRouteColorsListView();
                    };

            _toolStripComboBox.SelectedIndexChanged += OnTSCBSelectedIndexChanged;
            _propertyGridCover.PropertyGrid.PropertyValueChanged +=
                (s, e) =>
                {
                    MapChartStyle style = GetCurrentStyle();
                    if (object.ReferenceEquals(null, style))
                        return;

                    // A rename must be reflected in the combo box text, so the item is removed and
                    // reinserted at its old position; the selection handler is detached meanwhile
                    // so the temporary loss of selection does not reset the property grid.
                    if (e.ChangedItem.PropertyDescriptor.Name == "Name")
                    {
                        _toolStripComboBox.SelectedIndexChanged -= OnTSCBSelectedIndexChanged;
                        int selectedIndex = _toolStripComboBox.SelectedIndex;
                        
                        _toolStripComboBox.BeginUpdate();
                        _toolStripComboBox.Items.Remove(style);
                        // After Remove the count drops by one; for example with three items and
                        // index 2 selected, the count becomes 2, so the style is appended and
                        // lands back at index 2.
                        if (selectedIndex >= _toolStripComboBox.Items.Count)
                            _toolStripComboBox.Items.Add(style);
                        else
                            _toolStripComboBox.Items.Insert(selectedIndex, style);
                        _toolStripComboBox.EndUpdate();
                        _toolStripComboBox.SelectedItem = style;
                        _toolStripComboBox.SelectedIndexChanged += OnTSCBSelectedIndexChanged;
                    }
                };

            _addTSB.Click += (s, e) =>
                             {
                                 AddNewStyle();
                             };
            _deleteTSB.Click += (s, e) =>
                              {
                                  DeleteCurrentStyle();
                              };
            _saveTSB.Click += (s, e) =>
                              {
                                  SaveCurrentStyle();
                              };
            _resetTSB.Click += (s, e) =>
                              {
                                  ResetCurrentStyle();
                              };
            _acceptButton.Click += (s, e) =>
                                   {
                                       ApplyCurrentStyle();
                                   };

            _showFlightRouteColorsEditorTSB.Click += (s, e) =>
                                                     {
                                                         ShowFlightRouteColorsEditor = !ShowFlightRouteColorsEditor;
                                                     };
            _addFlightRouteColorButton.Click += (s, e) =>
                                                {
                                                    if (object.ReferenceEquals(null, _currentStyle))
                                                        return;

                                                    // New colors start as red; the list is rebuilt,
                                                    // which drops the selection, so the new last row is
                                                    // selected explicitly.
                                                    _currentStyle.Flights.FlightRouteColors.Add(System.Drawing.Color.Red);
                                                    UpdateFligthRouteColorsListView();
                                                    _fligthRouteColorsListView.SelectedIndices.Add(_fligthRouteColorsListView.Items.Count - 1);
                                                };
            _deleteFlightRouteColorButton.Click += (s, e) =>
                                                   {
                                                       // Deletion acts on exactly one selected row, whose
                                                       // index matches the position in FlightRouteColors
                                                       // because the list is built in that order.
                                                       if (object.ReferenceEquals(null, _currentStyle) ||
                                                           _fligthRouteColorsListView.SelectedItems.Count != 1)
                                                           return;

                                                       _currentStyle.Flights.FlightRouteColors.RemoveAt(
                                                           _fligthRouteColorsListView.SelectedIndices[0]);
                                                       UpdateFligthRouteColorsListView();
                                                   };

            // Owner drawing lets the first column show a filled swatch instead of text, while
            // headers and other cells keep the default look.
            _fligthRouteColorsListView.OwnerDraw = true;
            _fligthRouteColorsListView.DrawColumnHeader += (s, e) =>
                                                           {
                                                               e.DrawDefault = true;
                                                           };
            _fligthRouteColorsListView.DrawSubItem += OnFligthRouteColorsListViewDrawSubItem;
            _fligthRouteColorsListView.MouseDoubleClick += OnFligthRouteColorsListViewMouseDoubleClick;
            _fligthRouteColorsListView.PreviewKeyDown += OnFligthRouteColorsListViewPreviewKeyDown;
        }

        #endregion

        #region Методы

        /// <summary>
        /// An empty selection is ignored, so _currentStyle and the displayed style stay as they
        /// were, for example after the selected style is deleted.
        /// </summary>
        private void OnTSCBSelectedIndexChanged(object sender, EventArgs e)
        {
            MapChartStyle style = GetCurrentStyle();
            if (object.ReferenceEquals(null, style))
                return;

            SetCurrentStyle(style);
        }

        /// <summary>
        /// Public entry point that updates the grid and color list but does not change the combo
        /// box selection.
        /// </summary>
        public void SetCurrentStyle(MapChartStyle style)
        {
            _currentStyle = style;
            _propertyGridCover.SetSelectedObject(style);
            UpdateFligthRouteColorsListView();
        }

        /// <summary>
        /// Delete removes the selected color, Ctrl+N appends a red one, and Ctrl+Up or Ctrl+Down
        /// moves the selected color one place; each change rebuilds the list, which clears the
        /// selection.
        /// </summary>
        private void OnFligthRouteColorsListViewPreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (object.ReferenceEquals(null, _currentStyle))
                return;

            // Обработка клавиши Delete
            if ((e.KeyCode == Keys.Delete) && (_fligthRouteColorsListView.SelectedItems.Count == 1))
            {
                _currentStyle.Flights.FlightRouteColors.RemoveAt(_fligthRouteColorsListView.SelectedIndices[0]);
                UpdateFligthRouteColorsListView();
            }

            // Обработка клавиш с модификаторами
            if (e.Control)
            {
                if (e.KeyCode == Keys.N)
                {
                    _currentStyle.Flights.FlightRouteColors.Add(System.Drawing.Color.Red);
                    UpdateFligthRouteColorsListView();
                    _fligthRouteColorsListView.SelectedIndices.Add(_fligthRouteColorsListView.Items.Count - 1);
                }
                if (_fligthRouteColorsListView.SelectedItems.Count == 1)
                {
                    if (e.KeyCode == Keys.Up)
                    {
                        int index = _fligthRouteColorsListView.SelectedIndices[0];
                        if (index == 0)
                            return;

                        // For colors A, B, C with B at index 1, B is removed giving A, C and
                        // reinserted at index 0 giving B, A, C, then row 0 is reselected.
                        Color color = _currentStyle.Flights.FlightRouteColors[index];
                        _currentStyle.Flights.FlightRouteColors.RemoveAt(index);
                        index--;
                        _currentStyle.Flights.FlightRouteColors.Insert(index, color);
                        UpdateFligthRouteColorsListView();
                        _fligthRouteColorsListView.SelectedIndices.Add(index);
                    }
                    if (e.KeyCode == Keys.Down)
                    {
                        int index = _fligthRouteColorsListView.SelectedIndices[0];
                        // The last color cannot move down; with three colors index 2 returns here.
                        if (index >= _currentStyle.Flights.FlightRouteColors.Count - 1)
                            return;

                        Color color = _currentStyle.Flights.FlightRouteColors[index];
                        _currentStyle.Flights.FlightRouteColors.RemoveAt(index);
                        index++;
                        // Moving B down in A, B, C: removal gives A, C, the index becomes 2, which
                        // equals the count, so B is appended giving A, C, B.
                        if (index >= _currentStyle.Flights.FlightRouteColors.Count)
                            _currentStyle.Flights.FlightRouteColors.Add(color);
                        else
                            _currentStyle.Flights.FlightRouteColors.Insert(index, color);
                        UpdateFligthRouteColorsListView();
                        _fligthRouteColorsListView.SelectedIndices.Add(index);
                    }
                }
            }
        }

        private void OnFligthRouteColorsListViewMouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (object.ReferenceEquals(null, _currentStyle) ||
                _fligthRouteColorsListView.SelectedItems.Count != 1)
                return;

            ListViewItem item = _fligthRouteColorsListView.SelectedItems[0];
            int index = item.Index;
            // The row Tag holds the Color set by UpdateFligthRouteColorsListView, so the dialog
            // opens on the current value.
            Color color = (Color)item.Tag;
            _colorDialog.Color = color;
            if (_colorDialog.ShowDialog(this) == DialogResult.OK &&
                color != _colorDialog.Color)
            {
                color = _colorDialog.Color;
                item.Tag = color;
                item.SubItems[1].Text = ColorToString(color);
                // Inserting at index then removing index + 1 replaces the entry in place; the row
                // is patched and redrawn rather than rebuilt, so the selection survives.
                _currentStyle.Flights.FlightRouteColors.Insert(index, color);
                _currentStyle.Flights.FlightRouteColors.RemoveAt(index + 1);
                _fligthRouteColorsListView.RedrawItems(index, index, false);
            }
        }

        /// <summary>
        /// Builds the text of the value column: the color name when not empty, the alpha only when
        /// not fully opaque, then R, G and B; Color.Red gives "Red; 255; 0; 0;".
        /// </summary>
        private string ColorToString(Color color)
        {
            string value = "";
            if (!string.IsNullOrEmpty(color.Name))
                value += color.Name + "; ";
            if (color.A != 255)
                value += color.A + "; ";
            value += string.Format("{0}; {1}; {2};", color.R, color.G, color.B);
            return value;
        }

        private void OnFligthRouteColorsListViewDrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            // Only the column header named "Color" is painted as a swatch filling the cell bounds
            // from the row Tag; every other cell is drawn by the list view.
            if (e.Header.Name == "Color")
            {
                Color color = (Color)e.Item.Tag;
                e.Graphics.FillRectangle(new SolidBrush(color), e.Bounds);
            }
            else
                e.DrawDefault = true;
        }

        /// <summary>
        /// Rebuilds every row from FlightRouteColors; without a current style the list is just
        /// emptied.
        /// </summary>
        private void UpdateFligthRouteColorsListView()
        {
            if (object.ReferenceEquals(null, _currentStyle))
            {
                _fligthRouteColorsListView.Items.Clear();
                return;
            }

            List<ListViewItem> items = new List<ListViewItem>();
            foreach (Color color in _currentStyle.Flights.FlightRouteColors)
            {
                // The first cell text is empty because that column is painted as a swatch.
                ListViewItem item = new ListViewItem(new string[] { "", ColorToString(color) });
                item.Tag = color;
                items.Add(item);
            }
            // Rows are built beforehand and swapped inside BeginUpdate and EndUpdate so the list
            // repaints once.
            _fligthRouteColorsListView.BeginUpdate();
            _fligthRouteColorsListView.Items.Clear();
            _fligthRouteColorsListView.Items.AddRange(items.ToArray());
            _fligthRouteColorsListView.EndUpdate();
        }

        private void ApplyCurrentStyle()
        {
            MapChartStyle style = GetCurrentStyle();
            if (object.ReferenceEquals(null, style))
                return;

            // The global style is assigned before the chart manager lookup, so it changes even
            // when no manager is found.
            MapChartStyle.MapChart = style;
            MapChartManager mapChartManager = ZENDALOR.App.Current.GetElement<MapChartManager>("MapChartManager");
            if (object.ReferenceEquals(null, mapChartManager))
                return;

            MapWindow mapForm = ZENDALOR.App.Current.GetElement<MapWindow>("MapChartWindow");
            // Fonts are rebuilt here on the calling thread, before the background work starts.
            if (!object.ReferenceEquals(null, mapForm))
                mapForm.CreateAllMapChartStyleFonts();

            ParallelManager.ExecuteAsync(null, delegate
                                               {
                                                   OpenGLChart chart = mapChartManager.Chart;
                                                   chart.BeginUpdate();
                                                   mapChartManager.Chart.Background = style.Another.Background;
                                                   // Обновление стиля визуализаторов может выполняться параллельно
                                                   List<Visualizer> visualizers = new List<Visualizer>(chart.Visualizers.Count);
                                                   lock (chart.Visualizers)
                                                       visualizers.AddRange(chart.Visualizers);
                                                   ParallelManager.For<Visualizer>((v) =>
                                                                                   {
                                                                                       v.SetStyle(false);
                                                                                       v.Refresh(false, true, true, true);
                                                                                   }, visualizers, "UpdateChartStyleRefresh");
                                                   // Ending the update and starting a background update
                                                   // with reason Change come after every visualizer has
                                                   // been restyled.
                                                   chart.EndUpdate(false);
                                                   chart.StartBackgroundUpdate(UpdateBackgroundReason.Change);
                                               }, "UpdateChartStyle");
        }

        /// <summary>
        /// The clone is named with a prefix plus the source name and is added to the global list
        /// and the combo box; selecting it runs SetCurrentStyle. Nothing is written to disk here.
        /// </summary>
        private void AddNewStyle()
        {
            MapChartStyle curStyle = GetCurrentStyle();
            if (object.ReferenceEquals(null, curStyle))
                return;

            MapChartStyle newStyle = curStyle.Clone() as MapChartStyle;
            newStyle.Name = "Копия " + curStyle.Name;
            MapChartStyle.Styles.Add(newStyle);
            _toolStripComboBox.Items.Add(newStyle);
            _toolStripComboBox.SelectedItem = newStyle;
        }

        private void ResetCurrentStyle()
        {
            MapChartStyle style = GetCurrentStyle();
            if (object.ReferenceEquals(null, style))
                return;

            style.Reset();
            // Clearing the grid before reselecting the same object makes it reread the reset
            // values.
            _propertyGridCover.SetSelectedObject(null);
            _propertyGridCover.SetSelectedObject(style);
            UpdateFligthRouteColorsListView();
        }

        private void DeleteCurrentStyle()
        {
            MapChartStyle style = GetCurrentStyle();
            if (object.ReferenceEquals(null, style))
                return;

            // A style backed by a file is removed from the lists only after the file is deleted;
            // if deletion throws, a warning is shown and the style stays.
            if (!string.IsNullOrEmpty(style.PathToFile) &&
                File.Exists(style.PathToFile))
            {
                try
                {
                    File.Delete(style.PathToFile);
                    MapChartStyle.Styles.Remove(style);
                    _toolStripComboBox.Items.Remove(style);
                }
                catch (Exception)
                {
                    MessageBoxWindow.Show("Ошибка при удалении стиля.", "Удаление стиля", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            else
            {
                // Removing the selected item clears the combo box selection, and no other style is
                // selected afterwards.
                MapChartStyle.Styles.Remove(style);
                _toolStripComboBox.Items.Remove(style);
            }
        }

        private void SaveCurrentStyle()
        {
            MapChartStyle style = GetCurrentStyle();
            if (object.ReferenceEquals(null, style))
                return;
            
            style.Save();
        }

        /// <summary>
        /// Returns null when nothing is selected or the item is not a MapChartStyle, which every
        /// caller checks.
        /// </summary>
        private MapChartStyle GetCurrentStyle()
        {
            return _toolStripComboBox.SelectedItem as MapChartStyle;
        }

        private void CompleteStylesComboBox()
        {
            _toolStripComboBox.Items.Clear();
            _toolStripComboBox.Items.AddRange(MapChartStyle.Styles.ToArray());
            // The active style may be missing from MapChartStyle.Styles; when ContainsByRE reports
            // it absent it is appended so it can still be selected.
            if (!MapChartStyle.Styles.ContainsByRE(MapChartStyle.MapChart) )
               _toolStripComboBox.Items.Add(MapChartStyle.MapChart);
            
            _toolStripComboBox.SelectedItem = MapChartStyle.MapChart;
        }

        #endregion

        #region Implementation of IVisualStyleDefiner

        /// <summary>
        /// Returning true means the window applies its own look through ApplyVisualStyle.
        /// </summary>
        public override bool ItselfDefinesTheVisualStyle
        {
            get
            {
                return true;
            }
        }

        public override void ApplyVisualStyle()
        {
            ZENDALOR.VisualStyle.ApplyCurrentStyle(this, true);

            // Both split panels are reset to the system control color after the shared style is
            // applied.
            _splitContainer.Panel1.BackColor = SystemColors.Control;
            _splitContainer.Panel2.BackColor = SystemColors.Control;
            ZENDALOR.VisualStyle.Current.ApplyToHeaderLabel(_label);
        }

        #endregion
    }
}

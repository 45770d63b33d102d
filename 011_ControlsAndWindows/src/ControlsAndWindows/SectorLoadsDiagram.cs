/*
 * Draws one sector's flight counts for a day as a bar diagram above a table, inside a chart
 * window. Setting Sector or Data resets the remembered size, refreshes the window header and calls
 * UpdateChart. UpdateChart finds the largest load, sizes the chart and maps four regions through
 * InitializeAxises, then adds the table, axis and bar visualizers to the chart in one update. The
 * constructor builds the axes and styles once in InitializeStyles, and each rebuild only changes
 * their intervals. All three builders sort loads into the same four bands, using the sector's
 * Norm, its MaxNorm and a lower threshold taken from Norm times NormalLoadCoefficient.
 * Double-clicking the diagram turns the X position into a time of day and opens a flight list for
 * the sector at that time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Timers;
using ZENDALOR;
using static ZENDALOR.Resources;
using BaseCommonLibrary;
using Chart.OpenGL;
using System.Windows.Forms;

namespace ControlsAndWindows
{
    /// <summary>
    /// Chart manager for one sector's daily load. Nothing is drawn until the chart is initialized
    /// and a sector is assigned.
    /// </summary>
    public class SectorLoadsDiagram : ChartDiagramManager
    {
        #region Fields

        /// <summary>
        /// Sector being shown; null leaves the chart empty. It is set only through the Sector
        /// property, so the header and chart always follow it.
        /// </summary>
        private ZENDALOR.Sector _sector;

        /// <summary>
        /// Chart size in source units used for the last build. Size.Empty forces UpdateChart to
        /// reset the chart bounds and view area on the next rebuild.
        /// </summary>
        private Size _lastSize = Size.Empty;

        /// <summary>
        /// Left table column of row headers: X in source units 0..1 and Y 0..4, one unit per table
        /// row.
        /// </summary>
        private Axis _axisXForTableLeftPart, _axisYForTableLeftPart;
        /// <summary>
        /// Right table column of daily totals, laid out on the same 0..1 by 0..4 grid as the left
        /// column.
        /// </summary>
        private Axis _axisXForTableRightPart, _axisYForTableRightPart;
        /// <summary>
        /// Middle table body: X gets one unit per load interval in InitializeAxises, and Y has one
        /// unit per row 0..4.
        /// </summary>
        private Axis _axisXForTable, _axisYForTable;
        
        /// <summary>
        /// Bar area above the table. X holds one unit per interval, and Y runs from zero to the
        /// peak count plus headroom.
        /// </summary>
        private Axis _axisXForDiagram, _axisYForDiagram;

        #region Styles

        private PopupStyle _popupStyle;
        
        private CaptionStyle _cellCaptionStytle;
        private LineStyle _tableLinesStyle;
        
        /// <summary>
        /// Cell fills for the table, one per load band plus a transparent fill for empty intervals.
        /// </summary>
        private PolylineStyle _cbStyleEmpty, _cbStyleBelowMinNorm, _cbStyleBelowNorm, _cbStyleBelowMaxNorm, _cbStyleAboveMaxNorm;

        private CaptionStyle _axisCaptionStyle, _axisNormsCaptionsStyle;
        private LineStyle _axisLineStyle, _axisMiddleLinesStyle, _minNormLineStyle, _normLineStyle, _maxNormLineStyle;

        /// <summary>
        /// Bar segment fills, indexed 0..3 in the same band order as the data array in
        /// GetBarsVisualizers. Index 0 is green and index 3 is red.
        /// </summary>
        private PolylineStyle[] _barStyles;

        #endregion

        #endregion

        #region Constructors

        public SectorLoadsDiagram()
        {
            // Creates the axes as well as the styles, so the mouse handlers and InitializeAxises
            // find non-null axes.
            InitializeStyles();
        }
        #endregion

        #region Properties

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override object Data
        {
            get
            {
                return Sector;
            }
            set
            {
                // A value that is not a ZENDALOR.Sector becomes null, which clears the chart.
                Sector = value as ZENDALOR.Sector;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Sector Sector
        {
            get
            {
                return _sector;
            }
            set
            {
                // Clearing the remembered size makes the next UpdateChart reset bounds and
                // recentre the view for the new sector.
                _lastSize = Size.Empty;
                _sector = value;
                UpdateToolWindowHeader();
                UpdateChart();
            }
        }

        #endregion

        #region Методы

        #region Обработчики событий

        /// <summary>
        /// Sets the chart status text to an empty string on every mouse move.
        /// </summary>
        private void OnChartMouseMove(object sender, ChartMouseEventArgs e)
        {
            string statusText = "";
            _chart.StatusText = statusText;
        }

        private void OnCharMouseClick(object sender, ChartMouseEventArgs e)
        {

        }

        private void OnChartMouseDoubleClick(object sender, ChartMouseEventArgs e)
        {
            // The diagram axis is created in InitializeStyles; without it, no click position can
            // be turned into a time.
            if (ReferenceEquals(null, _axisXForDiagram))
            {
                return;
            }

            // The X value is a count of intervals. Dividing by intervals per hour turns it into
            // hours. With a 30-minute LoadsStep the divisor is 60 / 30 = 2, so an axis value of 29
            // becomes 14.5 hours.
            double timeOnAxis = _axisXForDiagram.ValueFromChart(e.XOnChart100);
            timeOnAxis /= (60.0 / AirspaceLoadsManager.LoadsStep.TotalMinutes);

            // Only times inside the shown day, 0 to 24 hours, open a window. Clicks to the left of
            // the bars or past their end are ignored.
            if (timeOnAxis >= 0 && timeOnAxis <= 24)
            {
                // The fractional hour is added to the start date, so 14.5 gives 14:30 on
                // LoadsDate.
                DateTime currentTime = AirspaceLoadsManager.LoadsDate + TimeSpan.FromHours(timeOnAxis);
                var flightsWindow = new FlightsListWindowBySector();

                flightsWindow.SetItems(_sector, currentTime);
                flightsWindow.DockOutToForm(null, true, true, true);
            }
        }
        #endregion

        protected override void UpdateToolWindowHeader()
        {
            if (ReferenceEquals(null, _toolWindow))
            {
                return;
            }

            _toolWindow.ImageKey = "chart_bar.png";
            // With no sector, only the generic title is shown. Otherwise the full sector name and
            // the loads date are added.
            _toolWindow.Text = _toolWindow.Header = ReferenceEquals(null, _sector) ? "Диаграмма загрузки сектора" :
                    "Диаграмма загрузки сектора " + AirspaceLoadsManager.GetFullSectorName(_sector) +
                    " на " + AirspaceLoadsManager.LoadsDate.ToShortDateString();
        }

        protected override void SubscribeOnChartEvents()
        {
            // Every handler attached here is detached in UnsubscribeOnChartEvents.
            _chart.ChartMouseMove += new EventHandler<ChartMouseEventArgs>(OnChartMouseMove);
            _chart.ChartMouseClick += new EventHandler<ChartMouseEventArgs>(OnCharMouseClick);
            _chart.ChartMouseDoubleClick += new EventHandler<ChartMouseEventArgs>(OnChartMouseDoubleClick);
        }

        protected override void UnsubscribeOnChartEvents()
        {
            // Removing through new delegate instances still works, because C# delegates compare
            // equal when their target and method match.
            _chart.ChartMouseMove -= new EventHandler<ChartMouseEventArgs>(OnChartMouseMove);
            _chart.ChartMouseClick -= new EventHandler<ChartMouseEventArgs>(OnCharMouseClick);
            _chart.ChartMouseDoubleClick -= new EventHandler<ChartMouseEventArgs>(OnChartMouseDoubleClick);
        }

        protected override void InitializeChart()
        {
            _chart.ZoomValues.BeginUpdate();
            _chart.ZoomValues.Clear();
            // Zoom steps the chart offers, replaced in one batch between BeginUpdate and
            // EndUpdate.
            _chart.ZoomValues.AddRange(new double[] { 0.25, 0.5, 0.75, 0.9, 1, 1.5, 2.0, 2.5, 3.0, 3.5, 4.0, 4.5, 5.0 });
            _chart.ZoomValues.EndUpdate();

            _chart.BackColor = Color.LightGray;
            _chart.ShowHints = false;
            _chart.PopupVisualizer.Style = _popupStyle;
            _chart.ViewportLimitPadding = new Padding(-10, 90, -90, 10);
            _chart.UseSpecialUpdateViewport = true;
        }

        protected override void InitializeStyles()
        {
            #region Оси и отступы от краев

            _axisXForTableLeftPart = new Axis();
            // The table Y axes are not inverted. The diagram Y axis below is inverted, so the two
            // regions count their rows and values in opposite screen directions.
            _axisYForTableLeftPart = new Axis { Inverting = false };

            _axisXForTableLeftPart.IntervalOfValues = new Interval(0, 1);
            _axisYForTableLeftPart.IntervalOfValues = new Interval(0, 4);

            _axisXForTableRightPart = new Axis();
            _axisYForTableRightPart = new Axis { Inverting = false };

            _axisXForTableRightPart.IntervalOfValues = new Interval(0, 1);
            _axisYForTableRightPart.IntervalOfValues = new Interval(0, 4);


            _axisXForTable = new Axis();
            _axisYForTable = new Axis { Inverting = false };

            _axisYForTable.IntervalOfValues = new Interval(0, 4);

            _axisXForDiagram = new Axis();
            // Inverted Y for the bars, in contrast with the table axes above.
            _axisYForDiagram = new Axis {Inverting = true};

            #endregion

            #region Шрифты и цвета, которые пригодятся

            var backColor = Color.FromArgb(40, 40, 40);

            var popupFontInfo = new FontInfo(new Font(VisualStyle.Current.HeaderFont, FontStyle.Bold));
            var axisFontInfo = new FontInfo(new Font(VisualStyle.Current.HeaderFont.FontFamily, 20, FontStyle.Bold));

            #endregion

            _popupStyle = new PopupStyle(
                new FontInfo(new Font("Cambria", 11)),
                new BrushInfo(Color.Black),
                new BrushInfo(Color.White),
                new PenInfo(Color.Black, 2, 1, 0xffff, DashStyle.Solid)
                );

            #region Стили таблицы

            _cellCaptionStytle = new CaptionStyle(25, popupFontInfo, new BrushInfo(backColor));

            _tableLinesStyle = new LineStyle(5, new PenInfo(Color.Black));

            var borderInfo = new PenInfo(Color.Black, 2, 1, 0xffff, DashStyle.Solid);
            _cbStyleEmpty = new PolylineStyle(0, borderInfo, new BrushInfo(Color.Transparent));

            _cbStyleBelowMinNorm = new PolylineStyle(0, borderInfo, new BrushInfo(Colors.SectorGreenLoadColor));
            _cbStyleBelowNorm = new PolylineStyle(0, borderInfo, new BrushInfo(Colors.SectorYellowLoadColor));
            _cbStyleBelowMaxNorm = new PolylineStyle(0, borderInfo, new BrushInfo(Colors.SectorOrangeLoadColor));
            _cbStyleAboveMaxNorm = new PolylineStyle(0, borderInfo, new BrushInfo(Colors.SectorRedLoadColor));

            #endregion

            #region Стили столбиковой диаграммы

            _axisCaptionStyle = new CaptionStyle(10, axisFontInfo, new BrushInfo(backColor));
            _axisLineStyle = new LineStyle(5, new PenInfo(Color.Black));
            _axisMiddleLinesStyle = new LineStyle(0, new PenInfo(Color.Gray, 0.5f));

            _axisNormsCaptionsStyle = new CaptionStyle(10, popupFontInfo, new BrushInfo(backColor));
            _minNormLineStyle = new LineStyle(5, new PenInfo(Colors.SectorYellowLoadColor, 2, 1, 0xffff, DashStyle.Solid));
            _normLineStyle = new LineStyle(5, new PenInfo(Colors.SectorOrangeLoadColor, 2, 1, 0xffff, DashStyle.Solid));
            _maxNormLineStyle = new LineStyle(5, new PenInfo(Colors.SectorRedLoadColor, 2, 1, 0xffff, DashStyle.Solid));

            var barBorder = new PenInfo(Color.Black, 2, 1, 0xffff, DashStyle.Solid);
            // The order here must match the band bounds in GetBarsVisualizers: below threshold,
            // below norm, below max norm, and above it.
            _barStyles = new PolylineStyle[] 
            {
                new PolylineStyle(10, barBorder, new BrushInfo(Colors.SectorGreenLoadColor)),
                new PolylineStyle(10, barBorder, new BrushInfo(Colors.SectorYellowLoadColor)),
                new PolylineStyle(10, barBorder, new BrushInfo(Colors.SectorOrangeLoadColor)),
                new PolylineStyle(10, barBorder, new BrushInfo(Colors.SectorRedLoadColor))
            };

            #endregion
        }

        public override void UpdateChart(bool async = false, bool updateBounds = true)
        {
            if (!_chart.Initialized)
            {
                return;
            }

            try
            {
                // The zoom is saved before the visualizers are cleared, so it can be restored
                // after the bounds are reset.
                double currentZoom = _chart.Zoom;
                _chart.RemoveAllVisualizers();

                // With no sector, the chart keeps no visualizers and is only asked to redraw,
                // leaving it blank.
                if (ReferenceEquals(null, _sector))
                {
                    _chart.StartBackgroundUpdate(UpdateBackgroundReason.Change);
                    return;
                }

                #region Определяем параметры

                int maxCountOfFlights = 0;

                // Intervals in one day. A 15-minute step gives 86400 / 900 = 96, so the table and
                // bars have 96 columns.
                int intervalsPerSector = (int)(TimeSpan.FromDays(1).TotalSeconds / AirspaceLoadsManager.LoadsStep.TotalSeconds);
                // Scans every step from LoadsDate up to, but not including, LoadsMaxDate for the
                // largest flight count in the sector.
                for (DateTime time = AirspaceLoadsManager.LoadsDate; time < AirspaceLoadsManager.LoadsMaxDate; time += AirspaceLoadsManager.LoadsStep)
                {
                    maxCountOfFlights = Math.Max(maxCountOfFlights,
                        AirspaceLoadsManager.SectorLoads[_sector, time].Count);
                }

                // The Y range covers whichever is higher, the peak load or MaxNorm, plus two
                // units. A peak of 9 with a MaxNorm of 12 gives a Y range of 14.
                maxCountOfFlights = Math.Max(maxCountOfFlights, _sector.MaxNorm) + 2; //+ 2 - чтобы над максимумом был запас сверху

                // The width is rounded up to a multiple of the interval count, so each column gets
                // a whole number of units. A width of 1000 with 96 intervals gives ceil(10.42) =
                // 11, times 96, which is 1056.
                double chartXSize = (int)Math.Ceiling((double)_chart.Width / intervalsPerSector) * intervalsPerSector;
                double chartYSize = _chart.Height;

                int tableHeight = 80; //Высота таблицы
                int columnMinWidth = 50; //Минимальная ширина первой ячейки в строке таблицы

                // Each table column needs at least 50 units, so 96 intervals need at least 4800,
                // and this wins over the 1056 from the example above.
                int tableWidth = intervalsPerSector * columnMinWidth;
                chartXSize = Math.Max(chartXSize, tableWidth);

                // Bounds are also reset when this is the first build or the computed size differs
                // from the last build.
                updateBounds = updateBounds || _lastSize.IsEmpty || _lastSize.Height != chartYSize || _lastSize.Width != chartXSize;
                _lastSize = new Size((int)chartXSize, (int)chartYSize);

                // Axis regions must be mapped before the builders below run, since they read the
                // axis intervals.
                InitializeAxises(maxCountOfFlights, intervalsPerSector, chartXSize, chartYSize, columnMinWidth, tableHeight);

                #endregion

                _chart.BeginUpdate();
                try
                {
                    if (updateBounds)
                    {
                        // The source and chart bounds are the same rectangle. Setting them resets
                        // the zoom, so the saved value is reapplied right after.
                        _chart.SetSourceAndChartBounds(new Bounds(0, 0, chartXSize, chartYSize), new Bounds(0, 0, chartXSize, chartYSize));
                        _chart.Zoom = currentZoom;
                    }


                    // The order in which the lists are added decides drawing order: table first,
                    // then the axes and grid, then the bars.
                    List<Visualizer> visualizers = new List<Visualizer>();
                    visualizers.AddRange(GetTableVisualizers());
                    visualizers.AddRange(GetAxisVisualizers());
                    visualizers.AddRange(GetBarsVisualizers());

                    // Every visualizer is bound to the chart before any is refreshed. Only then
                    // are they all added in a single AddRange.
                    visualizers.ForEach(v => { v.SetChart(_chart, false, false, false); });
                    visualizers.ForEach(v => { v.Refresh(); });

                    _chart.AddRange(visualizers);
                }
                finally
                {
                    // The chart leaves its update mode even when building fails, so it draws again.
                    _chart.EndUpdate(false);
                }

                if (updateBounds)
                {
                    // After a bounds reset, the view is centred on the middle of the chart at
                    // scale 1.0.
                    PointD centerPoint = _chart.ChartBounds.GetCenterPoint();
                    ChartPoint resultViewAreaPoint = new ChartPoint(ChartUnit.Chart100, centerPoint.X, centerPoint.Y, 1.0, 0.0, 0.0);

                    _chart.SetViewArea(resultViewAreaPoint, ChangeShowBoundsReason.Manual, true);
                }

                //Отрисовка данных
                Manager.ScheduleHandler.AddTask(() =>
                {
                    // The background redraw is queued 20 ms ahead through the schedule handler and
                    // run through ChartGuiUtils.Invoke on the chart.
                    ChartGuiUtils.Invoke(_chart, () => { _chart.StartBackgroundUpdate(UpdateBackgroundReason.Change); }, false);
                }, DateTime.Now.Add(TimeSpan.FromMilliseconds(20.0)));

            }
            catch (Exception exc)
            {
                // A failure during a rebuild is logged and shown to the user rather than thrown to
                // the caller.
                Utils.Log.Add(exc);
                MessageBoxWindow.Show(exc);
            }
        }

        private void InitializeAxises(int maxY, int maxX, double width, double height, int columnMinWidth, int tableHeight)
        {
            //Оси и отступы от краев
            Padding padding = new Padding(50, 50, 50, 50);

            // A 50-unit margin on every side. The left header column is columnMinWidth wide and
            // sits in the bottom tableHeight band.
            var leftTableBounds = new Bounds(padding.Left, height - padding.Bottom - tableHeight,
                padding.Left + columnMinWidth, height - padding.Bottom);

            _axisXForTableLeftPart.IntervalOfChartValues = new Interval(leftTableBounds.MinX, leftTableBounds.Width);
            _axisYForTableLeftPart.IntervalOfChartValues = new Interval(leftTableBounds.MinY, leftTableBounds.Height);


            // The right totals column mirrors the left one against the right margin.
            var rightTableBounds = new Bounds(width - padding.Right - columnMinWidth, height - padding.Bottom - tableHeight,
                width - padding.Right, height - padding.Bottom);

            _axisXForTableRightPart.IntervalOfChartValues = new Interval(rightTableBounds.MinX, rightTableBounds.Width);
            _axisYForTableRightPart.IntervalOfChartValues = new Interval(rightTableBounds.MinY, rightTableBounds.Height);


            // The table body fills the gap between the two side columns, in the same bottom band.
            var tableBounds = new Bounds(leftTableBounds.MaxX, height - padding.Bottom - tableHeight,
                rightTableBounds.MinX, height - padding.Bottom);

            _axisXForTable.IntervalOfValues = new Interval(0, maxX);
            _axisXForTable.IntervalOfChartValues = new Interval(tableBounds.MinX, tableBounds.Width);
            _axisYForTable.IntervalOfChartValues = new Interval(tableBounds.MinY, tableBounds.Height);

            // The bars sit above the table, spanning the same X range as the table body. Their
            // columns therefore line up with the table cells.
            var diagramBounds = new Bounds(leftTableBounds.MaxX, padding.Top, rightTableBounds.MinX,
                height - padding.Bottom - tableHeight);
            _axisXForDiagram.IntervalOfValues = new Interval(0, maxX);
            _axisYForDiagram.IntervalOfValues = new Interval(0, maxY);
            _axisXForDiagram.IntervalOfChartValues = new Interval(diagramBounds.MinX, diagramBounds.Width);
            _axisYForDiagram.IntervalOfChartValues = new Interval(diagramBounds.MinY, diagramBounds.Height);
        }

        private List<Visualizer> GetTableVisualizers()
        {
            var visualizers = new List<Visualizer>();

            LineVisualizer lv;
            CaptionVisualizer cp;
            PolylineVisualizer p;

            #region Окрашивание ячеек и вывод текста в ячейки
            
            //Определяем нормы
            int minLoad = (int)(_sector.Norm * AirspaceLoadsManager.NormalLoadCoefficient);
            // minLoad, computed just above, is cast to int and so truncated. For example, with
            // Norm 10 and a coefficient of 0.85 it is 8.
            int norm = _sector.Norm;
            int maxNorm = _sector.MaxNorm;

            //Вытаскиваем загрузку
            SortedList<DateTime, List<Flight>> loads = null;
            // A sector with no entry in the dictionary shows zero counts in every cell.
            if (AirspaceLoadsManager.SectorLoads.Dictionary.ContainsKey(_sector))
            {
                loads = AirspaceLoadsManager.SectorLoads.Dictionary[_sector];
            }

            //Считаем суммы
            int totalLoad = 0, minLoadSum = 0, maxLoadSum = 0;

            //Вывод шапок столбцов и крайних строк
            for (int i = 0; i < 4; i++)
            {
                // Left header column: row 0 is left-aligned at x 0.5, and rows 1 to 3 are
                // right-aligned at the column's right edge, x 1.0.
                visualizers.Add(cp = new CaptionVisualizer());
                cp.BeginUpdate();
                {
                    cp.AxisX = _axisXForTableLeftPart;
                    cp.AxisY = _axisYForTableLeftPart;
                    cp.IsBackground = false;
                    cp.ZoomIndependent = true;

                    cp.Alignment = i == 0 ? ContentAlignment.MiddleLeft : ContentAlignment.MiddleRight;

                    cp.Text = i == 0 ? "Час" : i == 1 ? "Вс/час" : i == 2 ? ">НПС" : ">ПДПС";
                    cp.Point = new ChartPoint(ChartUnit.Source, i == 0 ? 0.5 : 1.0, i + 0.5, 1.0);
                    cp.Style = _cellCaptionStytle;
                }
                cp.EndUpdate(false);
            }

            //Вывод сумм по времени
            for (int needTime = (int)_axisXForTable.IntervalOfValues.Start; needTime <= _axisXForTable.IntervalOfValues.End; needTime++)
            {
                // The loop runs one step past the last interval so the closing vertical line is
                // drawn. Cells and captions are only made for indexes below End.
                if (needTime < _axisXForTable.IntervalOfValues.End)
                {
                    // Interval index to time. With a 15-minute step, index 58 is 14:30 on
                    // LoadsDate.
                    DateTime currentTime = AirspaceLoadsManager.LoadsDate + TimeSpan.FromSeconds(AirspaceLoadsManager.LoadsStep.TotalSeconds * needTime);

                    #region Вывод подписи времени

                    visualizers.Add(cp = new CaptionVisualizer());
                    cp.BeginUpdate();
                    {
                        cp.AxisX = _axisXForTable;
                        cp.AxisY = _axisYForTable;
                        cp.IsBackground = false;
                        cp.ZoomIndependent = true;

                        cp.Alignment = ContentAlignment.MiddleCenter;

                        // Whole hours show just the hour, such as "14". Other times show hour and
                        // minute, such as "14.30"; note that 14:05 shows as "14.5".
                        cp.Text = currentTime.Minute == 0 ? currentTime.Hour.ToString() : currentTime.Hour.ToString() + "." + currentTime.Minute.ToString();
                        cp.Point = new ChartPoint(ChartUnit.Source, needTime, 0.5, 1.0);
                        cp.Style = _cellCaptionStytle;
                    }
                    cp.EndUpdate(false);

                    #endregion

                    // When the sector is present, its list is expected to hold an entry for every
                    // step time; SortedList's indexer throws for a missing key.
                    int currentCount = (loads != null) ? loads[currentTime].Count : 0;

                    totalLoad += currentCount;

                    //Подписи в клетках
                    string totalLoadString = currentCount == 0 ? "" : currentCount.ToString();
                    string minLoadString = "";
                    string maxLoadString = "";

                    //Цвета клеток
                    PolylineStyle cbStyle = null;

                    // Bands are checked from the bottom up. With a threshold of 8, a norm of 10
                    // and a max norm of 12, count 7 is green, 9 is yellow, 11 is orange, and 12 or
                    // more is red.
                    if (currentCount == 0)
                    {
                        cbStyle = _cbStyleEmpty;
                    }
                    else if (currentCount < minLoad)
                    {
                        cbStyle = _cbStyleBelowMinNorm;
                    }
                    else if (currentCount < norm)
                    {
                        cbStyle = _cbStyleBelowNorm;
                    }
                    else if (currentCount < maxNorm)
                    {
                        cbStyle = _cbStyleBelowMaxNorm;
                    }
                    else
                    {
                        cbStyle = _cbStyleAboveMaxNorm;
                    }

                    // Row 2 holds the excess over Norm, and row 3 holds the excess over MaxNorm. A
                    // count of 13 against 10 and 12 shows 3 and 1 and adds them to the daily sums.
                    // Zero or negative excesses leave the cell blank.
                    if (currentCount - norm > 0)
                    {
                        minLoadString = (currentCount - norm).ToString();
                        minLoadSum += currentCount - norm;
                    }

                    if (currentCount - maxNorm > 0)
                    {
                        maxLoadString = (currentCount - maxNorm).ToString();
                        maxLoadSum += currentCount - maxNorm;
                    }

                    //Клеточки с подписями
                    for (int y = 1; y < 4; y++)
                    {
                        #region Закрашиваем ячейку нужным цветом в зависимости от нормы

                        // Rows 1 to 3 of the column are filled with the same band colour. Row 0,
                        // the time label, keeps the chart background.
                        visualizers.Add(p = new PolylineVisualizer(Utils.GetBoundsListFromPoints(needTime, needTime + 1, y, y + 1, true)));
                        p.BeginUpdate();
                        {
                            p.AxisX = _axisXForTable;
                            p.AxisY = _axisYForTable;
                            p.IsBackground = false;

                            p.CanBePolygon = true; //Рисуем как многоугольник
                            p.Style = cbStyle;
                        }
                        p.EndUpdate(false);

                        #endregion

                        #region Выводим подпись в зависимости от текущей строки

                        visualizers.Add(cp = new CaptionVisualizer());
                        cp.BeginUpdate();
                        {
                            cp.AxisX = _axisXForTable;
                            cp.AxisY = _axisYForTable;
                            cp.IsBackground = false;
                            cp.ZoomIndependent = true;

                            cp.Alignment = ContentAlignment.MiddleCenter;

                            // Each caption sits at the centre of its cell, half a unit into the
                            // column and half a unit into the row.
                            cp.Text = y == 1 ? totalLoadString : y == 2 ? minLoadString : y == 3 ? maxLoadString : "";
                            cp.Point = new ChartPoint(ChartUnit.Source, needTime + 0.5, y + .5, 1.0);
                            cp.Style = _cellCaptionStytle;
                        }
                        cp.EndUpdate(false);

                        #endregion
                    }
                }

                #region Вывод вертикальных линий

                visualizers.Add(lv = new LineVisualizer());
                lv.BeginUpdate();
                {
                    lv.AxisX = _axisXForTable;
                    lv.AxisY = _axisYForTable;
                    lv.IsBackground = false;

                    // Column separators start at row 1, so the time labels in row 0 have no lines
                    // between them.
                    lv.Point1 = new ChartPoint(ChartUnit.Source, needTime, _axisYForTable.IntervalOfValues.Start + 1.0, 1.0);
                    lv.Point2 = new ChartPoint(ChartUnit.Source, needTime, _axisYForTable.IntervalOfValues.End, 1.0);

                    lv.Style = _tableLinesStyle;
                }
                lv.EndUpdate(false);

                #endregion
            }

            //Вывод сумм по строкам
            for (int y = 0; y < 4; y++)
            {
                #region Вывод подписи

                visualizers.Add(cp = new CaptionVisualizer());
                cp.BeginUpdate();
                {
                    cp.AxisX = _axisXForTableRightPart;
                    cp.AxisY = _axisYForTableRightPart;
                    cp.IsBackground = false;
                    cp.ZoomIndependent = true;

                    cp.Alignment = ContentAlignment.MiddleCenter;

                    // Totals column: a header in row 0, then the day's total flights and the
                    // summed excesses over Norm and MaxNorm.
                    cp.Text = y == 0 ? "В сутки" : y == 1 ? totalLoad.ToString() : y == 2 ? minLoadSum.ToString() : maxLoadSum.ToString();
                    cp.Point = new ChartPoint(ChartUnit.Source, 0.5, y + 0.5, 1.0);
                    cp.Style = _cellCaptionStytle;
                }
                cp.EndUpdate(false);

                #endregion
            }

            #region Вывод горизонтальных линий

            // Five horizontal lines, at Y 0 through 4, bound the four rows across the table body.
            for (int needY = (int)_axisYForTable.IntervalOfValues.Start; needY <= _axisYForTable.IntervalOfValues.End; needY++)
            {
                visualizers.Add(lv = new LineVisualizer());
                lv.BeginUpdate();
                {
                    lv.AxisX = _axisXForTable;
                    lv.AxisY = _axisYForTable;
                    lv.IsBackground = false;

                    lv.Point1 = new ChartPoint(ChartUnit.Source, _axisXForTable.IntervalOfValues.Start, needY, 1.0);
                    lv.Point2 = new ChartPoint(ChartUnit.Source, _axisXForTable.IntervalOfValues.End, needY, 1.0);

                    lv.Style = _tableLinesStyle;
                }
                lv.EndUpdate();
            }

            #endregion

            #endregion

            return visualizers;
        }

        private List<Visualizer> GetAxisVisualizers()
        {
            var visualizers = new List<Visualizer>();

            LineVisualizer lv;
            CaptionVisualizer cp;

            int minLoad = (int)(_sector.Norm * AirspaceLoadsManager.NormalLoadCoefficient);
            int norm = _sector.Norm;
            int maxNorm = _sector.MaxNorm;

            #region Оси

            // The sector name is centred at the top Y value, the unit kept free above the Y axis
            // line.
            visualizers.Add(cp = new CaptionVisualizer());
            cp.BeginUpdate();
            {
                cp.AxisX = _axisXForDiagram;
                cp.AxisY = _axisYForDiagram;
                cp.IsBackground = false;

                cp.Alignment = ContentAlignment.MiddleCenter;

                cp.Text = AirspaceLoadsManager.GetFullSectorName(_sector);
                cp.Point = new ChartPoint(ChartUnit.Source, (_axisXForDiagram.IntervalOfValues.Start + _axisXForDiagram.IntervalOfValues.End) / 2, _axisYForDiagram.IntervalOfValues.End, 1.0);
                cp.Style = _axisCaptionStyle;
            }
            cp.EndUpdate(false);

            // Two segments stored as point pairs: the X axis along the lowest Y value, and the Y
            // axis up to one unit below the top.
            PointD[] axisPoints = new PointD[]
            {
                new PointD(_axisXForDiagram.IntervalOfValues.Start, _axisYForDiagram.IntervalOfValues.Start),
                new PointD(_axisXForDiagram.IntervalOfValues.End, _axisYForDiagram.IntervalOfValues.Start),

                new PointD(_axisXForDiagram.IntervalOfValues.Start, _axisYForDiagram.IntervalOfValues.Start),
                new PointD(_axisXForDiagram.IntervalOfValues.Start, _axisYForDiagram.IntervalOfValues.End - 1.0)
            };


            // Steps by two because each line takes two consecutive points from the array.
            for (int index = 0; index < axisPoints.Length; index += 2)
            {
                visualizers.Add(lv = new LineVisualizer());
                lv.BeginUpdate();
                {
                    lv.AxisX = _axisXForDiagram;
                    lv.AxisY = _axisYForDiagram;
                    lv.IsBackground = false;

                    lv.Point1 = new ChartPoint(ChartUnit.Source, axisPoints[index].X, axisPoints[index].Y, 1.0);
                    lv.Point2 = new ChartPoint(ChartUnit.Source, axisPoints[index + 1].X, axisPoints[index + 1].Y, 1.0);

                    lv.Style = _axisLineStyle;
                }
                lv.EndUpdate(false);
            }

            #endregion

            #region Горизонтальные линии и подписи

            // Thin grid lines at every whole value strictly between the ends of the Y range.
            for (int subLines = (int)_axisYForDiagram.IntervalOfValues.Start + 1; subLines < _axisYForDiagram.IntervalOfValues.End; subLines++)
            {
                visualizers.Add(lv = new LineVisualizer());
                lv.BeginUpdate();
                {
                    lv.AxisX = _axisXForDiagram;
                    lv.AxisY = _axisYForDiagram;
                    lv.IsBackground = false;

                    lv.Point1 = new ChartPoint(ChartUnit.Source, _axisXForDiagram.IntervalOfValues.Start, subLines, 1.0);
                    lv.Point2 = new ChartPoint(ChartUnit.Source, _axisXForDiagram.IntervalOfValues.End, subLines, 1.0);

                    lv.Style = _axisMiddleLinesStyle;
                }
                lv.EndUpdate(false);

                // Labels are drawn on even values and on any norm value. Norms get a name prefix,
                // so with a norm of 10 the line at 10 reads "НПС - 10", and an odd threshold of 7
                // is still labelled.
                if (subLines % 2 == 0 || subLines == minLoad || subLines == norm || subLines == maxNorm)
                {
                    #region Выводим подпись

                    visualizers.Add(cp = new CaptionVisualizer());
                    cp.BeginUpdate();
                    {
                        cp.AxisX = _axisXForDiagram;
                        cp.AxisY = _axisYForDiagram;
                        cp.IsBackground = false;
                        cp.ZoomIndependent = true;

                        cp.Alignment = ContentAlignment.MiddleRight;

                        cp.Point = new ChartPoint(ChartUnit.Source, _axisXForDiagram.IntervalOfValues.Start, subLines, 1.0);
                        cp.Style = _axisNormsCaptionsStyle;
                        cp.Text = (subLines == minLoad ? "Порог - " : subLines == norm ? "НПС - " : subLines == maxNorm ? "ПДПС - " : "") + subLines.ToString();
                    }
                    cp.EndUpdate(false);

                    #endregion
                }
            }

            #endregion

            #region Вывод вертикальных линий

            // Vertical grid lines at each interval boundary after the Y axis, stopping one unit
            // below the top like the Y axis.
            for (int needTime = (int)_axisXForDiagram.IntervalOfValues.Start + 1; needTime <= _axisXForDiagram.IntervalOfValues.End; needTime++)
            {
                visualizers.Add(lv = new LineVisualizer());
                lv.BeginUpdate();
                {
                    lv.AxisX = _axisXForDiagram;
                    lv.AxisY = _axisYForDiagram;
                    lv.IsBackground = false;

                    lv.Point1 = new ChartPoint(ChartUnit.Source, needTime, _axisYForDiagram.IntervalOfValues.Start, 1.0);
                    lv.Point2 = new ChartPoint(ChartUnit.Source, needTime, _axisYForDiagram.IntervalOfValues.End - 1.0, 1.0);

                    lv.Style = _axisMiddleLinesStyle;
                }
                lv.EndUpdate(false);
            }

            #endregion

            #region Горизонтальные линии норм

            // The norm lines are added after the grid, so they are drawn over it in their own
            // colours. Norms that share a value get one line, in the colour of the later of them.
            Dictionary<int, LineStyle> normsLineDictionary = new Dictionary<int, LineStyle>();
            normsLineDictionary[minLoad] = _minNormLineStyle;
            normsLineDictionary[norm] = _normLineStyle;
            normsLineDictionary[maxNorm] = _maxNormLineStyle;

            foreach (var kvp in normsLineDictionary)
            {
                visualizers.Add(lv = new LineVisualizer());
                lv.BeginUpdate();
                {
                    lv.AxisX = _axisXForDiagram;
                    lv.AxisY = _axisYForDiagram;
                    lv.IsBackground = false;

                    lv.Point1 = new ChartPoint(ChartUnit.Source, _axisXForDiagram.IntervalOfValues.Start, kvp.Key, 1.0);
                    lv.Point2 = new ChartPoint(ChartUnit.Source, _axisXForDiagram.IntervalOfValues.End, kvp.Key, 1.0);

                    lv.Style = kvp.Value;
                }
                lv.EndUpdate(false);
            }

            #endregion

            return visualizers;
        }

        private List<Visualizer> GetBarsVisualizers()
        {
            var visualizers = new List<Visualizer>();
            PolylineVisualizer p;

            int minLoad = (int)(_sector.Norm * AirspaceLoadsManager.NormalLoadCoefficient);
            int norm = _sector.Norm;
            int maxNorm = _sector.MaxNorm;

            // One bar per interval, with no trailing line, so the loop stops before End.
            for (int needTime = (int)_axisXForDiagram.IntervalOfValues.Start; needTime < _axisXForDiagram.IntervalOfValues.End; needTime++)
            {
                DateTime currentTime = AirspaceLoadsManager.LoadsDate + TimeSpan.FromSeconds(AirspaceLoadsManager.LoadsStep.TotalSeconds * needTime);

                // Unlike the table, counts are read through the two-key indexer of SectorLoads.
                int currentCount = AirspaceLoadsManager.SectorLoads[_sector, currentTime].Count;

                if (currentCount != 0)
                {
                    #region Рисуем бар с помощью полигонов и раскрашиваем его по нормам

                    // Band bounds: each bar segment spans from one entry to the next, and the last
                    // entry is the count itself.
                    int[] data = new int[]
                    {
                        0, minLoad, norm, maxNorm, currentCount
                    };

                    for (int index = 0; index < 4; index++)
                    {
                        int minValue = data[index];
                        // Each segment is capped at the count. With a count of 9 and bounds 8, 10,
                        // 12, the segments are green 0..8 and then yellow 8..9.
                        int maxValue = Math.Min(data[index + 1], currentCount);

                        visualizers.Add(p = new PolylineVisualizer(Utils.GetBoundsListFromPoints(needTime, needTime + 1, minValue, maxValue, true)));
                        p.BeginUpdate();
                        {
                            p.AxisX = _axisXForDiagram;
                            p.AxisY = _axisYForDiagram;
                            p.IsBackground = false;

                            p.CanBePolygon = true;
                            p.Style = _barStyles[index];
                        }
                        p.EndUpdate(false);

                        // Stops once the count is reached, so no empty higher segments are made. A
                        // count over MaxNorm goes through all four and ends on red.
                        if (currentCount <= maxValue)
                        {
                            break; //Останавливаемся, если закрасили все по максимум
                        }
                    }

                    #endregion
                }
            }

            return visualizers;
        }

        #endregion
    }
}

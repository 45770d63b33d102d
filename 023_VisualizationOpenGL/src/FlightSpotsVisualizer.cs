/*
 * Draws a flight's spot on the chart as a marker image chosen by reporting state, and owns three
 * child visualizers: a note with the flight label, a vector line to the extrapolated position, and
 * a line toward the next reporting point when a report is missing. Assigning Flight moves
 * inner-object registration from the old flight to the new one and reapplies the chart-wide spot
 * style. UpdatePaintData decides marker visibility, image and position. UpdateChilds creates the
 * children once, then updates the vector line, the note and the missing-report line in that order,
 * because the vector step can move the anchor point the other two use. Exceptions from those three
 * steps are logged rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using BaseCommonLibrary;
using static BaseCommonLibrary.Utils;
using Chart.OpenGL;
using ZENDALOR;

namespace Visualization.OpenGL
{
    /// <summary>
    /// Визуализатор спота полета.
    /// </summary>
    public class FlightSpotsVisualizer : ImageVisualizer
    {
        #region Fields

        private static readonly List<FlightSpotsVisualizer> _visualizers = new List<FlightSpotsVisualizer>();
        private Flight _flight;
        private NoteVisualizer _note;
        private LineVisualizer _vectorLine;
        private LineVisualizer _missingReportLine;
        private readonly Image _blueMarkImage;
        private readonly Image _orangeMarkImage;
        private readonly Image _redMarkImage;
        private Color _lastCaptionColor = Color.Black;

        #endregion

        #region Properties

        /// <summary>
        /// Получает список всех визуализаторов данного типа.
        /// </summary>
        public static List<FlightSpotsVisualizer> Visualizers
        {
            get { return _visualizers; }
        }

        #endregion

        #region Construction and destruction

        /// <summary>
        /// Marks the spot as a foreground object that the user cannot drag, and loads the three
        /// marker images once from the shared resource set so later paint passes only switch
        /// between them.
        /// </summary>
        public FlightSpotsVisualizer()
        {
            // Скорректируем инициализацию параметров.
            SetIsBackground(false);

            SetAllowDrag(false);

            // Получим необходимые рисунки.
            _blueMarkImage = Resources.AllImages["BluePlaneMark.png"];
            _orangeMarkImage = Resources.AllImages["OrangePlaneMark.png"];
            _redMarkImage = Resources.AllImages["RedPlaneMark.png"];
        }

        #endregion

        #region Style

        /// <summary>
        /// Стиль визуализатора.
        /// </summary>
        public new FlightSpotsStyle Style
        {
            get { return _style as FlightSpotsStyle; }
            set { SetStyle(value, false); }
        }

        /// <summary>
        /// Обслуживаемый объект.
        /// </summary>
        public override object TargetObject
        {
            get { return _flight; }
        }

        /// <summary>
        /// Осуществляет сброс текущего обслуживаемого объекта.
        /// </summary>
        public override void ExecuteResetTargetObject()
        {
            Flight = null;
        }

        /// <summary>
        /// Получает или задает обслуживаемый полет.
        /// </summary>
        public Flight Flight
        {
            get { return _flight; }

            set
            {
                // If the new value compares equal to the current flight, nothing is unregistered,
                // restyled or raised.
                if (_flight != value)
                {
                    // The old flight's current-position point is unregistered together with the
                    // flight, mirroring the registration below. A CurrentPosition that is not a
                    // FlightPoint makes this cast throw.
                    if (!ReferenceEquals(null, _flight) && !ReferenceEquals(null, _flight.CurrentPosition)) UnregisterInnerObject(((FlightPoint)_flight.CurrentPosition).Point);
                    UnregisterInnerObject(_flight);

                    _flight = value;

                    // Reapplies the chart-wide spot style each time the flight changes.
                    SetStyle(true);

                    RegisterInnerObject(_flight);
                    if (!ReferenceEquals(null, _flight) && !ReferenceEquals(null, _flight.CurrentPosition)) RegisterInnerObject(((FlightPoint)_flight.CurrentPosition).Point);

                    RaisePropertyChangedEvent("Flight");
                }
            }
        }

        /// <summary>
        /// Связанный визуализатор формуляра полета.
        /// </summary>
        public NoteVisualizer NoteVisualizer
        {
            get { return _note; }
        }

        /// <summary>
        /// Связанный визуализатор линии вектора полета.
        /// </summary>
        public LineVisualizer VectorLineVisualizer
        {
            get { return _vectorLine; }
        }

        /// <summary>
        /// Связанный визуализатор линии пропуска доклада.
        /// </summary>
        public LineVisualizer MissingReportLineVisualizer
        {
            get { return _missingReportLine; }
        }

        /// <summary>
        /// Устанавливает обслуживаемый полет.
        /// </summary>
        public void SetFlight(Flight flight, bool raisePropertyChangedEvent = false)
        {
            // Brackets the assignment in BeginUpdate/EndUpdate. The event is raised here only when
            // the caller asks for it.
            BeginUpdate();

            Flight = flight;

            EndUpdate(false);

            if (raisePropertyChangedEvent) RaisePropertyChangedEvent("Flight");
        }

        /// <summary>
        /// Takes the style from the chart-wide MapChartStyle.MapChart.Flights.Spots setting,
        /// through the Style property or through SetStyle directly, depending on the flag.
        /// </summary>
        public override void SetStyle(bool raisePropertyChangedEvent = true)
        {
            var style = MapChartStyle.MapChart.Flights.Spots;

            if (raisePropertyChangedEvent) Style = style;
            else SetStyle(style, false);
        }

        #endregion

        #region Paint

        /// <summary>
        /// Visibility is worked out from scratch and does not depend on the previous value. The
        /// marker is hidden when the spot is exactly (0, 0), when timer updates are disabled, or
        /// when the flight is not active at the manager's current UTC time. Otherwise it is shown
        /// at 8×8. The image is blue for Ok, orange for Warning and red for any other state, so an
        /// Alarmed flight gets the red mark. It is turned 45 degrees when the run settings ask for
        /// it.
        /// </summary>
        protected override void UpdatePaintData()
        {
            // Проверим входные данные.
            if (ReferenceEquals(null, _flight) || ReferenceEquals(null, _flight.Spot)) return;

            var coordinate = _flight.Spot.Point;

            // Найдем значение видимости.
            var visible = Visible;

            // Проверим координаты.
            if (coordinate.X.Equals(0.0) && coordinate.Y.Equals(0.0)) visible = false;
            else if (Manager.DisableFlightUpdatesByTimer || !_flight.ActiveSpotNow(Manager.CurrentUTCTime)) visible = false;
            else
            {
                visible = true;

                // Скорректируем внешний вид маркера.
                SetSize(new SizeF(8, 8));

                SetImage((_flight.ReportState == FlightReportingState.Ok) ? _blueMarkImage :
                        ((_flight.ReportState == FlightReportingState.Warning) ? _orangeMarkImage : _redMarkImage));

                // The turn is applied only when the settings flag is on.
                if (RunSettings.Settings.SupportRotatingCaptionsOnChart) SetTurn(45.0);
            }

            // Установим видимость.
            if (Visible != visible) SetVisible(visible);

            // Скорректируем координаты.
            if (Visible) SetPoint(new ChartPoint(ChartUnit.Source, coordinate.X, coordinate.Y));
        }

        /// <summary>
        /// Returns without work until the visualizer is on a chart and has a flight with a flight
        /// plan. Only _note is checked below because all three children are created together in the
        /// same block.
        /// </summary>
        protected override void UpdateChilds()
        {
            // Проверим входные данные.
            if (ReferenceEquals(null, Chart) || ReferenceEquals(null, _flight) || ReferenceEquals(null, _flight.FlightPlan)) return;

            // Создадим необходимые дочерние объекты.
            if (ReferenceEquals(null, _note))
            {
                // The note style is cloned because UpdateNote later changes its header colour.
                // Without the clone, that change would reach the shared chart style.
                Childs.Add(_note = new FlightNoteVisualizer { Note = new Note { Type = NoteType.Flight, IsCollapse = true }, AllowDrag = true, ZoomIndependent = true, IsBackground = false, AllowRaiseEvents = true, Style = Style.NoteStyle.Clone(), Owner = this });

                // The vector line uses the shared VectorLineStyle directly. This class does not
                // change that style.
                Childs.Add(_vectorLine = new LineVisualizer { CanSelect = false, AllowRaiseEvents = false, ZoomIndependent = true, Style = Style.VectorLineStyle, Owner = this });

                // The missing-report style is cloned because UpdateMissingReportLine sets its pen
                // colour per flight.
                Childs.Add(_missingReportLine = new LineVisualizer { AllowRaiseEvents = false, ZoomIndependent = true, Style = Style.MissingReportLineStyle.Clone(), Owner = this });
            }

            // Обработаем дополнительные составляющие.
            try
            {
                // 1. Вычислим необходимые координаты.
                var x1 = ((FlightPoint)_flight.CurrentPosition).Point.X;
                var y1 = ((FlightPoint)_flight.CurrentPosition).Point.Y;

                // 2. Вычислим координаты экстраполированной точки.
                var x2 = ((FlightPoint)_flight.ExtrapolatedPosition).Point.X;
                // If either position is null or not a FlightPoint, these casts throw. The catch
                // then logs the error and skips all three child updates for this pass.
                var y2 = ((FlightPoint)_flight.ExtrapolatedPosition).Point.Y;

                // 3. Отработаем вектор полета.
                UpdateVectorLine(ref x1, ref y1, x2, y2);

                // 4. Отработаем формуляр.
                UpdateNote(x1, y1);

                // 5. Отработаем линию обнаружения пропуска доклада.
                UpdateMissingReportLine(x1, y1);
            }
            catch (Exception e) { Log.Add(e); }
        }

        /// <summary>
        /// x1 and y1 are passed by reference. When the vector is not drawn, they are replaced with
        /// the spot coordinates, so the note and the missing-report line anchor at the spot instead
        /// of the current position. For example, a flight that has not departed, with current
        /// position (10, 20) and spot (12, 22), gets no vector, and its note is placed at (12, 22).
        /// When the marker itself is hidden, x1 and y1 are left unchanged and the line is hidden.
        /// </summary>
        private void UpdateVectorLine(ref double x1, ref double y1, double x2, double y2)
        {
            // Проверим входные данные.
            if (ReferenceEquals(null, _vectorLine)) return;

            // Зададим признак обновления.
            var update = false;

            // Расчитаем значение видимости.
            var visible = Visible;

            _vectorLine.BeginUpdate();
            // The vector is drawn only for a departed flight, when FlightManager.VectorLength is
            // longer than zero minutes and the extrapolated point is not exactly (0, 0).
            if (visible)
            {
                // Определим видимость.
                visible = false;

                // Проверим координаты.
                if (_flight.ExecuteState == FlightExecuteState.Departured && FlightManager.VectorLength.TotalMinutes > 0 && (!x2.Equals(0.0) || !y2.Equals(0.0)))
                {
                    _vectorLine.SetPoint1Point2(new ChartPoint(ChartUnit.Source, x1, y1), new ChartPoint(ChartUnit.Source, x2, y2), false);

                    visible = true;
                    update = true;
                }
                else
                {
                    x1 = _flight.Spot.Point.X;
                    y1 = _flight.Spot.Point.Y;
                }
            }

            // When the line was not repositioned, a redraw is still requested if its visibility
            // flips.
            if(!update) update = visible != _vectorLine.Visible;
            _vectorLine.SetVisible(visible);
            _vectorLine.EndUpdate(update);
        }
        /// <summary>
        /// Places the note at the anchor computed by UpdateVectorLine and fills it with the
        /// flight's registration number, short number, and speed and altitude text.
        /// </summary>
        private void UpdateNote(double x1, double y1)
        {
            // Проверим входные данные.
            if (ReferenceEquals(null, _note)) return;

            var update = false;

            // Расчитаем значение видимости.
            var visible = Visible;

            _note.BeginUpdate();
            if (visible)
            {
                // Установим цвет заголовка.
                Color caption = Color.DarkBlue;

                // The header is dark blue by default and dark green once the flight has departed.
                // Red for a conflicted flight is checked last, so it overrides both.
                if (_flight.ExecuteState == FlightExecuteState.Departured) caption = Color.DarkGreen;
                if (_flight.Conflicted) caption = Color.Red;

                // _lastCaptionColor starts as Black, which none of the three colours equals, so
                // the first visible pass always writes the colour. After that, the style is
                // touched only when the colour changes.
                if (_lastCaptionColor != caption)
                {
                    update = true;

                    _note.Style.HeaderForeground.Color = caption;
                    _lastCaptionColor = caption;
                }

                // The note's own BeginUpdate/EndUpdate groups the position and text changes into
                // one change.
                _note.Note.BeginUpdate();
                _note.Note.SetPoint(new ChartPoint(ChartUnit.Source, x1, y1));

                _note.Note.Header = _flight.NumberWithReg;
                _note.Note.CollapseHeader = _flight.Number;
                _note.Note.Content = ((FlightPoint)_flight.CurrentPosition).GetSpeedAltutudeString(_flight.CurrentAltitude);
                _note.Note.CollapseContent = "";

                update = _note.Note.IsChanged;

                _note.Note.EndUpdate(false);
            }

            if(!update) update = _note.IsChanged;
            if (!update) update = visible != _note.VisibleWithoutOwner;
            _note.SetVisible(visible);

            update = true;

            _note.EndUpdate(update);
        }
        /// <summary>
        /// Draws a line from the anchor (x1, y1) to the flight plan's next reporting point,
        /// coloured by FlightReportingStateToColor.
        /// </summary>
        private void UpdateMissingReportLine(double x1, double y1)
        {
            // Проверим входные данные.
            if (ReferenceEquals(null, _missingReportLine)) return;

            // Зададим признак обновления.
            var update = false;

            // Расчитаем значение видимости.
            var visible = Visible;

            _missingReportLine.BeginUpdate();
            if (visible)
            {
                // Определим видимость.
                visible = false;

                // A missing-report line is drawn only for an executing flight that has a reporting
                // state other than Ok.
                if (_flight.ExecuteState == FlightExecuteState.Departured && _flight.ReportState != FlightReportingState.Ok)
                {
                    var point = _flight.FlightPlan.GetNextReportingPoint();

                    // Skips the line when the flight plan has no next reporting point, when that
                    // point has no coordinates, or when it equals the spot point.
                    if (!ReferenceEquals(null, point) && !ReferenceEquals(null, point.Point) && point.Point != _flight.Spot.Point)
                    {
                        // Проверим координаты.
                        var x2 = point.Point.X;
                        var y2 = point.Point.Y;

                        // The comparison is exact: an anchor lying on the reporting point draws no
                        // line.
                        if (!x1.Equals(x2) || !y1.Equals(y2))
                        {
                            // This changes the visualizer's own cloned style, not the chart-wide
                            // style.
                            _missingReportLine.Style.Pen.Color = FlightReportingStateToColor(_flight.ReportState);

                            _missingReportLine.SetPoint1Point2(new ChartPoint(ChartUnit.Source, x1, y1), new ChartPoint(ChartUnit.Source, x2, y2), false);

                            visible = true;
                            update = true;
                        }
                    }
                }
            }

            // Redraw is also requested when the line's visibility, ignoring the owner, differs
            // from the new value.
            if(!update) update = visible != _missingReportLine.VisibleWithoutOwner;
            _missingReportLine.SetVisible(visible);
            _missingReportLine.EndUpdate(update);
        }

        /// <summary>
        /// Определяет цвет по состоянию регистрации пролета.
        /// </summary>
        /// <param name="state">Информация о состоянии регистрации полета.</param>
        /// <returns>Цвет.</returns>
        public static Color FlightReportingStateToColor(FlightReportingState state)
        {
            // Maps Ok to blue, Warning to orange-red and Alarmed to red. Any other value falls to
            // gray.
            switch (state)
            {
                case FlightReportingState.Ok: return Color.Blue;
                case FlightReportingState.Warning: return Color.OrangeRed;
                case FlightReportingState.Alarmed: return Color.Red;
                default: return Color.Gray;
            }
        }

        #endregion
    }
}

/*
 * Draws a flight route as an open polyline through the route's Coordinate points. It adds a small
 * triangle child on each segment that is long enough on the chart, turned along the direction of
 * travel. Assigning FlightRoute moves the AfterChanged subscription from the old points collection
 * to the new one, so any edit to the points calls Refresh(true). UpdatePaintData rebuilds the
 * Points list, and UpdateChilds reads that list to rebuild the triangles.
 */
using System.Collections.Generic;
using System.Drawing;
using BaseCommonLibrary;
using Chart.OpenGL;
using ZENDALOR;

using Map = ZENDALOR.Map;

namespace Visualization.OpenGL
{
    /// <summary>
    /// Визуализатор маршрута полета.
    /// </summary>
    public class RouteVisualizer : PolylineVisualizer
    {
        #region Fields

        private FlightRoute _flightRoute;

        #endregion

        #region Construction and destruction

        public RouteVisualizer()
        {
            // Скорректируем инициализацию параметров.
            SetIsBackground(false);
            // The route is a line and is never closed into a polygon.
            SetCanBePolygon(false);
        }

        #endregion

        #region Style

        /// <summary>
        /// Стиль визуализатора.
        /// </summary>
        public new RouteStyle Style
        {
            get { return _style as RouteStyle; }
            set { SetStyle(value, false); }
        }

        /// <summary>
        /// Внутреннее визуализируемый полет.
        /// </summary>
        public override object TargetObject
        {
            get { return _flightRoute; }
        }

        /// <summary>
        /// Осуществляет сброс текущего обслуживаемого объекта.
        /// </summary>
        public override void ExecuteResetTargetObject()
        {
            FlightRoute = null;
        }

        /// <summary>
        /// Получает или задает визуализируемый маршрут полета.
        /// </summary>
        public FlightRoute FlightRoute
        {
            get { return _flightRoute; }

            set
            {
                if (_flightRoute != value)
                {
                    // Unsubscribes from the old route's points before the swap, so edits to that
                    // route no longer refresh this visualizer.
                    if (!ReferenceEquals(null, _flightRoute) && !ReferenceEquals(null, _flightRoute.Points)) _flightRoute.Points.AfterChanged -= OnPointsAfterChanged;

                    UnregisterInnerObject(_flightRoute);

                    _flightRoute = value;

                    SetStyle(true);

                    RegisterInnerObject(_flightRoute);

                    // Subscribes only when the new route and its points collection are both
                    // non-null.
                    if (!ReferenceEquals(null, _flightRoute) && !ReferenceEquals(null, _flightRoute.Points)) _flightRoute.Points.AfterChanged += OnPointsAfterChanged;

                    RaisePropertyChangedEvent("Flight");
                }
            }
        }

        /// <summary>
        /// Устанавливает информацию о визуализируемом маршруте полета.
        /// </summary>
        public void SetFlightRoute(FlightRoute flightRoute, bool raisePropertyChangedEvent = false)
        {
            BeginUpdate();

            FlightRoute = flightRoute;

            EndUpdate(false);

            if (raisePropertyChangedEvent) RaisePropertyChangedEvent("FlightRoute");
        }

        private void OnPointsAfterChanged(object sender, ListEventArgs e)
        {
            // Обработка изменений коллекции точек.
            Refresh(true);
        }

        public override void SetStyle(bool raisePropertyChangedEvent = true)
        {
            var style = MapChartStyle.MapChart.Flights.Route;

            if (raisePropertyChangedEvent) Style = style;
            else SetStyle(style, false);
        }

        #endregion

        #region Paint

        protected override void UpdatePaintData()
        {
            // Clearing first means a null route or a null points collection leaves an empty
            // polyline.
            Points.List.Clear();

            // Проверим входные данные.
            if (ReferenceEquals(null, _flightRoute) || ReferenceEquals(null, _flightRoute.Points)) return;

            // Сформируем точки.
            var list = new List<Coordinate>();

            for (int i = 0; i < _flightRoute.Points.Count; i++)
            {
                var el = _flightRoute.Points[i];
                // Only elements that are Coordinate instances are kept. Any other kind of route
                // point is skipped.
                if (el is Coordinate) list.Add(el as Coordinate);
            }

            Points.List.AddRange(Map.CoordinatesToPointsF(list));
        }
        /// <summary>
        /// Each pass detaches every old child from the chart and clears the list, then creates
        /// triangles again from the current Points.
        /// </summary>
        protected override void UpdateChilds()
        {
            // Проверим входные данные.
            if (ReferenceEquals(null, Chart) || ReferenceEquals(null, _flightRoute) || ReferenceEquals(null, _flightRoute.Points)) return;

            // Удалим старые дочерние объекты.
            for (int i = 0; i < Childs.Count; i++) Childs[i].SetChart(null, false);

            Childs.Clear();

            // Создадим объекты - назначения.
            var brush = new BrushInfo(Style.BorderPen.Color);

            for (int i = 0; i < Points.Count - 1; i++)
            {
                // Both ends are converted to chart units, so the 20-unit threshold below is
                // measured on screen and not in map coordinates.
                var p1 = new PointF((float)AxisX.ValueToChart(Points[i].X), (float)AxisY.ValueToChart(Points[i].Y));
                var p2 = new PointF((float)AxisX.ValueToChart(Points[i + 1].X), (float)AxisY.ValueToChart(Points[i + 1].Y));

                // Найдем расстояние между точками.
                var length = System.Math.Sqrt((p1.X - p2.X) * (p1.X - p2.X) + (p1.Y - p2.Y) * (p1.Y - p2.Y));

                // Если расстояние между точками достаточно велико, выведем указатели направления.
                if (length >= 20)
                {
                    // The triangle is drawn one z-level above the route, in the route's border
                    // colour. It is placed at p1 + (p2 − p1) / 2.1, just before the midpoint. On a
                    // segment from (0, 0) to (21, 0), that gives (10, 0). A segment from (0, 0) to
                    // (12, 16) is exactly 20 long and gets a triangle; one from (0, 0) to (12, 15)
                    // is about 19.2 long and gets none.
                    Childs.Add(new SmallTriangleVisualizer { AllowRaiseEvents = false, LocateToCenter = false, Style = new PointStyle(Style.ZIndex + 1, PenInfo.Empty, brush), ZoomIndependent = true, Size = new SizeF(16, 16), Turn = Visualizer.GetTurn(p1.X, p1.Y, p2.X, p2.Y),
                        Point = Chart.Convert(ChartUnit.Source, new ChartPoint(ChartUnit.Chart100, p1.X + (p2.X  - p1.X) / 2.1, p1.Y + (p2.Y  - p1.Y) / 2.1), AxisX, AxisY), Owner = this
                    });
                }
            }

            // Добавим дочерние объекты.
            for (int i = 0; i < Childs.Count; i++) Childs[i].SetChart(Chart, false, false, true, true);
            // Every child is bound to the chart first, then all of them are added in one call.
            Chart.AddRange(Childs, false);
        }

        #endregion
    }
}

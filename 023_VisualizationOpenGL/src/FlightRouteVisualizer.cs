/*
 * Draws a flight's planned route as a polyline with direction arrows and per-point time labels.
 * Setting Flight, or calling SetFlight, re-registers the inner object and applies a cloned route
 * style chosen by IsLiteral. UpdatePaintData rebuilds the points and a pen per segment, switching
 * to the error pen on flagged segments. UpdateChilds removes the previous children from the chart
 * and creates new arrow and caption visualizers on the same chart. Both rebuilds produce nothing
 * when the flight, its plan or its point list is null.
 */
using System.Collections.Generic;
using Chart.OpenGL;
using ZENDALOR;
using BaseCommonLibrary;
using System;

namespace Visualization.OpenGL
{
    /// <summary>
    /// Pресентер
    /// </summary>
    public class FlightRouteVisualizer : Chart.OpenGL.PolylineVisualizer
    {
        #region Vars

        Flight _flight = null;

        #endregion
        #region .ctor

        /// <summary>
        /// конструктор
        /// </summary>
        public FlightRouteVisualizer()
            : base()
        {
            // Marks the route as foreground and as not a polygon.
            SetIsBackground(false, false);
            SetCanBePolygon(false, false);
        }

        #endregion
        #region properties

        /// <summary>
        /// Get/Set стиля
        /// </summary>
        public FlightRouteStyle Style
        {
            get { return (FlightRouteStyle)_style; }
            set { base.SetStyle(value, false); }
        }

        /// <summary>
        /// The target object (data object)
        /// </summary>
        public override object TargetObject { get { return _flight; } }

        /// <summary>
        /// Resets the target object
        /// </summary>
        public override void ExecuteResetTargetObject()
        {
            this.Flight = null;
        }

        /// <summary>
        /// Get/Set полёта
        /// </summary>
        public Flight Flight
        {
            get { return _flight; }
            set
            {
                // Assigning the same flight does nothing. SetStyle runs after the field changes
                // because it reads the new flight's IsLiteral.
                if (!ReferenceEquals(value, _flight))
                {
                    UnregisterInnerObject(_flight);
                    _flight = value;
                    SetStyle();
                    RegisterInnerObject(_flight);
                    RaisePropertyChangedEvent("Flight");
                }
            }
        }

        #endregion

        #region methods
        /// <summary>
        /// Устанавливает полёт
        /// </summary>
        /// <param name="flight"></param>
        public void SetFlight(Flight flight, bool raisePropertyChangedEvent = false)
        {
            // The assignment is batched between BeginUpdate and EndUpdate(false); the flag raises
            // Flight once more afterwards.
            BeginUpdate();
            this.Flight = flight;
            EndUpdate(false);
            if (raisePropertyChangedEvent) RaisePropertyChangedEvent("Flight");
        }

        /// <summary>
        /// Устанавливает стиль визуализатора по умолчанию
        /// </summary>
        /// <param name="raisePropertyChangedEvent"></param>
        public override void SetStyle(bool raisePropertyChangedEvent = true)
        {
            // With no flight, the current style is kept. The chosen global style is cloned, so
            // edits to this visualizer's style do not reach the shared map style.
            if (ReferenceEquals(null, _flight)) return;
            var style = _flight.IsLiteral
                ? MapChartStyle.MapChart.Flights.LiterRoute.Clone()
                : MapChartStyle.MapChart.Flights.Route.Clone();
            if (raisePropertyChangedEvent) Style = style;
            else base.SetStyle(style, false);
        }

        #endregion
        #region Update

        /// <summary>
        /// Update the settings after the paint data updated
        /// </summary>
        protected override void UpdatePaintData()
        {
            // Points and pens are cleared first, so a flight without a plan or points leaves an
            // empty route rather than the previous one.
            this.Points.List.Clear();
            this.PartsPens.Clear();
            if (ReferenceEquals(null, _flight) || ReferenceEquals(null, _flight.FlightPlan) || ReferenceEquals(null, _flight.FlightPlan.Points)) return;
            this.Points.List.AddRange(MapChartManager.FlightPointsToPoints(_flight.FlightPlan.Points.List));
            // One pen per segment, keyed by its start index and chosen by that start point's
            // PartError. For four points the keys are 0, 1 and 2; if point 1 is flagged, the
            // segment from point 1 to point 2 uses ErrorPartBorderPen.
            for (var i = 0; i < this.Points.List.Count - 1; i++)
            {
                this.PartsPens.Add(i, _flight.FlightPlan.Points[i].PartError ? Style.ErrorPartBorderPen : Style.BorderPen);
            }
        }

        /// <summary>
        /// Update the childs after the paint data updated
        /// </summary>
        protected override void UpdateChilds()
        {
            // Without a chart, the existing children are left in place.
            if (ReferenceEquals(null, Chart)) return;

            #region Delete

            int i;
            //Удаляем всё лишнее
            for (i = 0; i < Childs.Count; i++)
            {
                // Every old child is detached from the chart before the list is cleared, so the
                // arrows and labels of a previous flight are removed.
                Childs[i].SetChart(null, false);
            }
            Childs.Clear();
            #endregion
            // With no flight or plan the old arrows and captions are only taken away.
            if (ReferenceEquals(null, _flight) || ReferenceEquals(null, _flight.FlightPlan) || ReferenceEquals(null, _flight.FlightPlan.Points)) return;
            #region Create

            var brush = new BrushInfo(Style.BorderPen.Color, null);
            for (int j = 0; j < _flight.FlightPlan.Points.Count - 1; j++)
            {
                // Segment ends are converted to chart coordinates, so the length below is measured
                // in chart units, not source units.
                var p1 = new System.Drawing.PointF((float)AxisX.ValueToChart(_flight.FlightPlan.Points[j].Point.X),
                    (float)AxisY.ValueToChart(_flight.FlightPlan.Points[j].Point.Y));
                var p2 = new System.Drawing.PointF((float)AxisX.ValueToChart(_flight.FlightPlan.Points[j + 1].Point.X),
                    (float)AxisY.ValueToChart(_flight.FlightPlan.Points[j + 1].Point.Y));

                // Длина вещественного отрезка
                var dLength = Math.Sqrt((p1.X - p2.X) * (p1.X - p2.X) + (p1.Y - p2.Y) * (p1.Y - p2.Y));

                // A segment from (0,0) to (12,16) is exactly 20 long and still gets an arrow.
                if (dLength < 20)  // Если отрезок слишком маленький, не отрисовывать стрелку на нем
                    continue;

                // The arrow is a 16x16 zoom-independent triangle one z-level above the route,
                // turned by GetTurn along the segment. It is placed at p1 + (p2 - p1) / 2.1, just
                // short of the midpoint: on a segment from x=0 to x=210 it sits at x=100.
                Childs.Add(new SmallTriangleVisualizer()
                {
                    AllowRaiseEvents = false,
                    LocateToCenter = false,
                    Style = new PointStyle(((BaseStyle)this.Style).ZIndex + 1, PenInfo.Empty, brush, 0, double.MaxValue),
                    ZoomIndependent = true,
                    Size = new System.Drawing.SizeF(16, 16),
                    Turn = GetTurn(p1.X, p1.Y, p2.X, p2.Y),
                    Point = Chart.Convert(ChartUnit.Source,
                        new ChartPoint(ChartUnit.Chart100, p1.X + (p2.X - p1.X) / 2.1, p1.Y + (p2.Y - p1.Y) / 2.1),
                        this.AxisX, this.AxisY),
                    Owner = this
                });
            }


            #endregion

            #region Задание временных меток
            // Group visibility is read once and given to every new label, so regenerated labels
            // keep the current on/off state of the "Route[Captions]" group.
            var groupcaptionsvisible = Chart.GetGroupVisible("Route[Captions]");
            for (var k = 0; k < _flight.FlightPlan.Points.Count; k++)
            {
                // Each label is built in its own try block; a failure is logged, and only that
                // point's label is skipped.
                try
                {
                    var p = _flight.FlightPlan.Points[k];

                    // Labels are draggable, copy the route's caption style with the route colour
                    // as foreground, and sit at the point's source coordinates.
                    var v = new CaptionVisualizer
                    {
                        AllowDrag = true,
                        IsBackground = false,
                        Style = new CaptionStyle(Style.CaptionStyle) { Foreground = brush },
                        Point = new ChartPoint(ChartUnit.Source, p.Point.X, p.Point.Y),
                        GroupName = "Route[Captions]",
                        Visible = groupcaptionsvisible,
                        Text = GetTextForFlightPoint(p),
                        Owner = this
                    };

                    Childs.Add(v);
                }
                catch (Exception ex)
                {
                    Utils.Log.Add(ex);
                }
            }
            #endregion

            for (int j = 0; j < Childs.Count; j++)
            {
                // Children are attached only after all of them are built, and are then added to
                // the chart in one call.
                Childs[j].SetChart(this.Chart, false, false, true, true);
            }

            //Добавляем
            Chart.AddRange(Childs, false);
        }

        /// <summary>
        /// Возвращает текст для точки на пути
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        private string GetTextForFlightPoint(FlightPoint p)
        {
            // Reported points show estimated/actual pairs; unreported points show estimates only.
            // Checks run in order: land or work point, first point of an outgoing plan, last point
            // of an incoming plan, then any other point with altitude. For example, an unreported
            // en-route point with Time 14:05 gives "ETO:1405 " followed by the FormatAltitude
            // text.
            var s = "";

            if (p.Reported)
            {
                if (p.IsLandOrWorkPoint)
                {
                    // A reported land or work point gives two lines, arrival then departure,
                    // separated by CR LF.
                    s += string.Format("ETA/ATA:{0}/{1}\r\n",
                        p.Time.ToString("HHmm"), p.TimeActual.ToString("HHmm"));
                    s += string.Format("ETD/ATD:{0}/{1}",
                        p.OffTime.ToString("HHmm"), p.OffTimeActual.ToString("HHmm"));
                }
                else if (ReferenceEquals(p, _flight.FlightPlan.First) && _flight.FlightPlan.IsOutgoing())
                {
                    s += string.Format("ETD/ATD:{0}/{1}",
                        p.OffTime.ToString("HHmm"), p.OffTimeActual.ToString("HHmm"));
                }
                else if (ReferenceEquals(p, _flight.FlightPlan.Last) && _flight.FlightPlan.IsIncoming())
                {
                    s += string.Format("ETA/ATA:{0}/{1}",
                        p.Time.ToString("HHmm"), p.TimeActual.ToString("HHmm"));
                }
                else
                {
                    s += string.Format("ETO/ATO:{0}/{1} {2}",
                        p.Time.ToString("HHmm"), p.TimeActual.ToString("HHmm"),
                        FlightPlan.FormatAltitude(p.Altitude));
                }
            }
            else
            {
                if (p.IsLandOrWorkPoint)
                {
                    s += string.Format("ETA/ETD:{0}/{1}",
                        p.Time.ToString("HHmm"), p.OffTime.ToString("HHmm"));
                }
                else if (ReferenceEquals(p, _flight.FlightPlan.First) && _flight.FlightPlan.IsOutgoing())
                {
                    s += string.Format("ETD:{0}", p.OffTime.ToString("HHmm"));
                }
                else if (ReferenceEquals(p, _flight.FlightPlan.Last) && _flight.FlightPlan.IsIncoming())
                {
                    s += string.Format("ETA:{0}", p.Time.ToString("HHmm"));
                }
                else
                {
                    s += string.Format("ETO:{0} {1}",
                        p.Time.ToString("HHmm"), FlightPlan.FormatAltitude(p.Altitude));
                }
            }


            return s;
        }

        #endregion
        #region draw and control methods


        #endregion
    }
}

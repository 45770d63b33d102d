/*
 * Draws a line linking the two flights of a conflict on the chart. Assigning a conflict through
 * Conflict or SetConflict swaps the registered inner object and applies the shared conflict style
 * from MapChartStyle. On each paint-data update, the ends of the line are placed on the borders of
 * the two flights' spot regions, found through the static FlightSpotsVisualizer.Visualizers list,
 * so the line spans only the gap between them. The line is hidden when those regions are empty or
 * overlap. When either flight has no spot visualizer, the line simply joins the flights' current
 * positions.
 */
using System;
using System.Drawing;
using System.Text;
using BaseCommonLibrary;
using Chart.OpenGL;
using ZENDALOR;

namespace Visualization.OpenGL
{
    /// <summary>
    /// Pресентер
    /// </summary>
    public class FlightConflictVisualizer : Chart.OpenGL.LineVisualizer
    {
        #region Vars

        /// <summary>
        /// Conflict currently shown; while it is null, UpdatePaintData does only the base class
        /// work.
        /// </summary>
        FlightConflict _conflict = null;

        #endregion
        #region .ctor

        /// <summary>
        /// конструктор
        /// </summary>
        public FlightConflictVisualizer()
            : base()
        {
        }

        /// <summary>
        /// конструктор
        /// </summary>
        /// <param name="conflict"></param>
        public FlightConflictVisualizer(FlightConflict conflict) : this()
        {
            this.Conflict = conflict;
        }

        #endregion
        #region properties

        /// <summary>
        /// Get/Set стиля
        /// </summary>
        public FlightConflictStyle Style
        {
            get { return (FlightConflictStyle)_style; }
            set { base.SetStyle(value, false); }
        }

        /// <summary>
        /// The target object (data object)
        /// </summary>
        public override object TargetObject { get { return _conflict; } }

        /// <summary>
        /// Resets the target object
        /// </summary>
        public override void ExecuteResetTargetObject()
        {
            this.Conflict = null;
        }

        /// <summary>
        /// Get/Set конфликта
        /// </summary>
        public FlightConflict Conflict
        {
            get { return _conflict; }
            set
            {
                // Reassigning the same instance does nothing. The old object is unregistered
                // before the field changes, and the new one is registered after the default style
                // is applied.
                if (!ReferenceEquals(_conflict, value))
                {
                    UnregisterInnerObject(_conflict);
                    _conflict = value;
                    SetStyle();
                    RegisterInnerObject(_conflict);
                    RaisePropertyChangedEvent("Conflict");
                }
            }
        }

        #endregion

        #region methods

        /// <summary>
        /// Устанавливает конфликт
        /// </summary>
        /// <param name="conflict"></param>
        public void SetConflict(FlightConflict conflict, bool raisePropertyChangedEvent = false)
        {
            // The assignment is wrapped in BeginUpdate/EndUpdate(false). The optional flag raises
            // Conflict once more after EndUpdate, whether or not the setter already raised it.
            BeginUpdate();
            this.Conflict = conflict;
            EndUpdate(false);
            if (raisePropertyChangedEvent) RaisePropertyChangedEvent("Conflict");
        }

        /// <summary>
        /// Устанавливает стиль визуализатора по умолчанию
        /// </summary>
        /// <param name="raisePropertyChangedEvent"></param>
        public override void SetStyle(bool raisePropertyChangedEvent = true)
        {
            // The shared conflict style is used as is, not cloned. Both branches end in
            // base.SetStyle(style, false); the first goes through the Style setter.
            var style = MapChartStyle.MapChart.Flights.FlightConflict;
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
            base.UpdatePaintData();
            // With no conflict or no chart, nothing is placed and visibility is left as it was.
            if (ReferenceEquals(null, _conflict) || ReferenceEquals(null, Chart)) return;

            FlightSpotsVisualizer v1 = FlightSpotsVisualizer.Visualizers.Find(v => ReferenceEquals(_conflict.Flight, v.Flight));
            FlightSpotsVisualizer v2 = FlightSpotsVisualizer.Visualizers.Find(v => ReferenceEquals(_conflict.Flight2, v.Flight));
            // Fallback when either flight has no spot visualizer: the line joins the two current
            // positions in source units. The method returns before SetVisible, so visibility stays
            // unchanged.
            if (ReferenceEquals(null, v1) || ReferenceEquals(null, v2))
            {
                SetPoint1Point2(new ChartPoint(ChartUnit.Source,
                    _conflict.Flight.CurrentPosition.Point.X,
                    _conflict.Flight.CurrentPosition.Point.Y),
                    new ChartPoint(ChartUnit.Source,
                        _conflict.Flight2.CurrentPosition.Point.X,
                        _conflict.Flight2.CurrentPosition.Point.Y), false);
                return;
            }

            bool ok = false;
            var zoom = (float)Chart.Zoom;
            // Only the first region of each spot is used. Its bounds are scaled by the zoom, so
            // both boxes are in zoomed chart units; an empty region list gives an empty box.
            var regions1 = v1.GetRegions(false);
            var rect1 = regions1.Count == 0 ? RectangleF.Empty : regions1[0].GetBounds(null);
            rect1 = Utils.ScaleRectangleF(rect1, zoom, scaleWidthHeight: true);
            var regions2 = v2.GetRegions(false);
            var rect2 = regions2.Count == 0 ? RectangleF.Empty : regions2[0].GetBounds(null);
            rect2 = Utils.ScaleRectangleF(rect2, zoom, scaleWidthHeight: true);
            if (!rect1.IsEmpty && !rect2.IsEmpty)
            {
                // Both boxes are widened by ExtendRectangleF(…, 4) before the overlap test, so
                // spots that almost touch also count as overlapping and hide the line.
                rect1 = Utils.ExtendRectangleF(rect1, 4);
                rect2 = Utils.ExtendRectangleF(rect2, 4);
                if (!rect1.IntersectsWith(rect2))
                {
                    Bounds b1 = BaseCommonLibrary.Bounds.FromRectangleF(rect1);
                    Bounds b2 = BaseCommonLibrary.Bounds.FromRectangleF(rect2);
                    // The segment between the box centres is cut against each box. For boxes
                    // centred at (5,5) and (105,5), it leaves the first box through its right side
                    // and enters the second through its left side.
                    PointD p1 = b1.GetCenterPoint();
                    PointD p2 = b2.GetCenterPoint();

                    //Ищем пересечения
                    var ips = Segment.GetInteresectionPoint(b1, p1.X, p1.Y, p2.X, p2.Y);
                    var ips2 = Segment.GetInteresectionPoint(b2, p1.X, p1.Y, p2.X, p2.Y);

                    // An end is accepted only when exactly one crossing is returned. It is
                    // converted from zoomed chart units back to source units on this visualizer's
                    // axes.
                    if (ips.Count == 1)
                    {
                        SetPoint1(Chart.Convert(ChartUnit.Source,
                            new ChartPoint(ChartUnit.ZoomedChart, ips[0].X, ips[0].Y, zoom), this.AxisX, this.AxisY), false);
                        ok = true;
                    }

                    if (ok && ips2.Count == 1)
                    {
                        SetPoint2(Chart.Convert(ChartUnit.Source,
                            new ChartPoint(ChartUnit.ZoomedChart, ips2[0].X, ips2[0].Y, zoom), this.AxisX, this.AxisY), false);
                    }
                    else ok = false;
                }
            }

            // The line is visible only when both ends were placed.
            SetVisible(ok, false);
        }
        #endregion
        #region draw and control methods


        #endregion
    }
}

/*
 * Draws a single marker, a circle or a rectangle, at a chart point while keeping its on-screen
 * size fixed in pixels. ExecuteGetRegions converts the point to Chart100 units and applies the
 * shift. It then divides the pixel size by the chart zoom into the cached _ellipse rectangle and
 * builds the hit region and bounds from it. ExecuteOpenGLPaint fills and outlines that cached
 * rectangle. Move drags the point by a Chart100 offset and writes it back in the point's own unit.
 */
using System;
using System.Collections.Generic;
using BaseCommonLibrary;
using System.Drawing;

namespace Chart.OpenGL
{
    public class PointVisualizer : Visualizer
    {
        #region Fields
        /// <summary>
        /// _point is kept in the caller's unit; _shift is handed to ApplyShiftToPoint after the
        /// point has been converted.
        /// </summary>
        private ChartPoint _point;
        private ChartPoint _shift;

        /// <summary>
        /// Marker size in screen pixels, 3 by 3 unless changed.
        /// </summary>
        private SizeF _size = new SizeF(3, 3);

        private PointShapeType _shape;

        // Vars for check
        protected RectangleF _ellipse;
        #endregion

        #region Constructors
        public PointVisualizer()
        {
            // Set without a notification; the ZoomIndependent setter rejects false, so this is the
            // only mode the marker accepts.
            this.SetZoomIndependent(true, false);
        }
        #endregion

        #region Properties
        public PointStyle Style
        {
            get { return _style as PointStyle; }
            set { this.SetStyle(value, false); }
        }
        public override bool NeedUpdateRegionOnZoomChanged
        {
            // True because ExecuteGetRegions divides the pixel size by Chart.Zoom, so the marker's
            // extent in chart units changes with zoom.
            get { return true; }
        }
        public override bool ZoomIndependent
        {
            get { return base.ZoomIndependent; }
            set
            {
                if (!value) { throw new Exception("PointVisualizer не поддерживает значение ZoomIndependent = false"); }
                base.ZoomIndependent = value;
            }
        }

        /// <summary>
        /// Координаты отображаемой точки
        /// </summary>
        public ChartPoint Point
        {
            get { return _point; }
            set
            {
                // Stored and announced even when unchanged, unlike Size and Shape, which notify
                // only on a real change.
                _point = value;
                this.RaisePropertyChangedEvent("Point");
            }
        }
        /// <summary>
        /// Смещение отображаемой точки
        /// </summary>
        public ChartPoint Shift
        {
            get { return _shift; }
            set
            {
                _shift = value;
                this.RaisePropertyChangedEvent("Shift");
            }
        }
        /// <summary>
        /// Размер точки in screen pixels
        /// </summary>
        public SizeF Size
        {
            get { return _size; }
            set { if (_size != value) { _size = value; this.RaisePropertyChangedEvent("Size"); } }
        }
        public PointShapeType Shape
        {
            get { return _shape; }
            set { if (_shape != value) { _shape = value; this.RaisePropertyChangedEvent("Shape"); } }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Assigns without any equality check and notifies only when asked.
        /// </summary>
        public void SetPoint(ChartPoint point, bool raisePropertyChangedEvent = false)
        {
            _point = point;
            if (raisePropertyChangedEvent) { this.RaisePropertyChangedEvent("Point"); }
        }
        public void SetShift(ChartPoint shift, bool raisePropertyChangedEvent = false)
        {
            _shift = shift;
            if (raisePropertyChangedEvent) { this.RaisePropertyChangedEvent("Shift"); }
        }
        public void SetSize(SizeF size, bool raisePropertyChangedEvent = false)
        {
            _size = size;
            if (raisePropertyChangedEvent) { this.RaisePropertyChangedEvent("Size"); }
        }
        public void SetShape(PointShapeType shape, bool raisePropertyChangedEvent = false)
        {
            _shape = shape;
            if (raisePropertyChangedEvent) { this.RaisePropertyChangedEvent("Shape"); }
        }

        public override void Move(double dxOnChart, double dyOnChart)
        {
            // Reappend is switched off for the assignment and back on afterwards, the Point change
            // is bracketed by BeginUpdate and EndUpdate, and the Moved event fires last, after the
            // new point is in place.
            this.SetRequiredReappend(false, false);
            this.BeginUpdate();
            // Requires Chart and _point to be set. The offsets are added in Chart100, then the
            // result is converted back to _point's own unit; a Chart100 position (20, 30) moved by
            // (5, -2) becomes (25, 28) before that conversion.
            PointD point = this.Chart.Convert(ChartUnit.Chart100, _point, AxisX, AxisY).GetPointD();
            point.X += dxOnChart;
            point.Y += dyOnChart;
            this.Point = this.Chart.Convert(_point.Unit,
                new ChartPoint(ChartUnit.Chart100, point.X, point.Y), AxisX, AxisY);
            this.EndUpdate();
            this.SetRequiredReappend(true, false);
            this.RaiseMovedEvent();
        }
        #endregion

        #region Base Overrides
        protected override List<IRegion> ExecuteGetRegions(bool setRegions = true)
        {
            // Without a chart or a point, regions are cleared and _ellipse keeps its previous
            // value, which painting still reads.
            if (ReferenceEquals(Chart, null)
                || ReferenceEquals(_point, null))
            { return this.ClearRegions(); }

            float zoom = (float)Chart.Zoom;

            PointF chartPoint = this.Chart.Convert(ChartUnit.Chart100, _point, AxisX, AxisY).GetPointF();
            chartPoint = ApplyShiftToPoint(_shift, chartPoint, this.Chart);
            // Pixel size becomes chart units: a 6 by 4 size at zoom 2 gives w = 3 and h = 2, and
            // around a point at (10, 10) the marker rectangle starts at (8.5, 9).
            float w = _size.Width / zoom, h = _size.Height / zoom;
            _ellipse = new RectangleF(chartPoint.X - w / 2f, chartPoint.Y - h / 2f, w, h);

            // Область восприятия
            float borderExtendsion = (Style.BorderPen.Width + 1) / 2f;

            // Область видимости: at zoom < 1 the marker (_ellipse plus its border) is larger than
            // the pixel-sized box, so both are covered.
            Bounds = RectangleF.Union(
                new RectangleF(chartPoint.X - _size.Width / 2f, chartPoint.Y - _size.Height / 2f, _size.Width, _size.Height),
                Utils.ExtendRectangleF(_ellipse, borderExtendsion / zoom));
            // The region gets the border extension as computed, whereas the bounds above divide it
            // by zoom.
            IRegion region;
            // A circle's radius is half the larger side, with a minimum of 1: w = 3, h = 2 gives
            // 1.5. Any other shape uses the rectangle itself.
            if (Shape == PointShapeType.Circle)
            {
                region = new CircleRegion(chartPoint.X, chartPoint.Y,
                Math.Max(1, Math.Max(_ellipse.Width / 2F, _ellipse.Height / 2F)),
                borderExtendsion, true);
            }
            else
            {
                region = new RectangleRegion(_ellipse, borderExtendsion, true);
            }

            // With setRegions false, the region is only returned in a new list and is not stored.
            if (setRegions)
            {
                return this.SetRegions(region);
            }
            else
            {
                return new List<IRegion>(new IRegion[] { region });
            }
        }

        protected override void ExecuteOpenGLPaint(Visualizer prev = null, Visualizer next = null)
        {
            if (ReferenceEquals(Chart, null)) { return; }

            // Draws the rectangle cached by the last region pass, so painting depends on
            // ExecuteGetRegions having run.
            RectangleF rect = _ellipse;

            Pen pen = Style.BorderPen.CreatePen();
            if (_shape == PointShapeType.Circle)
            {
                PointF center = Utils.GetCenterPoint(rect);
                // Painting uses half the smaller side, which is 1 for a 3 by 2 rectangle, while
                // the hit circle uses half the larger side.
                float radius = Math.Min(rect.Width, rect.Height) / 2f;

                // Fill first and border second, so the outline stays on top.
                OpenGLPainter.FillCircle(center, radius, Style.FillBrush);
                OpenGLPainter.DrawCircle(center, radius, Style.BorderPen);
            }
            else
            {
                OpenGLPainter.FillRectangle(rect, Style.FillBrush.Color);
                OpenGLPainter.DrawRectangle(rect, Style.BorderPen);
            }
        }
        #endregion
    }
}

/*
 * Draws a filled, outlined triangle anchored at a chart point. Its size in chart units is divided
 * by zoom, so the triangle shrinks in chart units as the chart zooms in. ExecuteGetRegions builds
 * the vertices and caches them, and also sets Bounds and the hit region. ExecuteOpenGLPaint draws
 * only from that cache, so regions must be computed before anything is painted.
 */
using BaseCommonLibrary;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Chart.OpenGL
{
    public class SmallTriangleVisualizer : PointVisualizer
    {
        /// <summary>
        /// Rotation angle in degrees, as Matrix.Rotate takes it, applied about the anchor point.
        /// </summary>
        private double _turn;
        /// <summary>
        /// Vertices from the last region computation; painting skips unless exactly three are
        /// cached.
        /// </summary>
        private PointF[] _drawPoints;

        public SmallTriangleVisualizer()
            : this(0)
        {
        }

        public SmallTriangleVisualizer(float turn)
        {
            SetZoomIndependent(true, false);
            _turn = turn;
        }

        public override bool NeedUpdateRegionOnZoomChanged => true;

        public override bool ZoomIndependent
        {
            get { return base.ZoomIndependent; }
            set
            {
                // Only true is accepted, since the geometry below always divides the size by zoom.
                if (!value)
                    throw new Exception("SmallTriangleVisualizer не поддерживает значение ZoomIndependent = false");
                base.ZoomIndependent = value;
            }
        }

        public double Turn
        {
            get { return _turn; }
            set
            {
                // Raises the change event only on a real change; SetTurn below assigns without
                // comparing and raises only on request.
                if (!_turn.Equals(value))
                {
                    _turn = value;
                    RaisePropertyChangedEvent(nameof(Turn));
                }
            }
        }

        private bool _locateToCenter = true;

        public bool LocateToCenter
        {
            get { return _locateToCenter; }
            set
            {
                if (_locateToCenter != value)
                {
                    _locateToCenter = value;
                    RaisePropertyChangedEvent(nameof(LocateToCenter));
                }
            }
        }

        public void SetTurn(double turn, bool raisePropertyChangedEvent = false)
        {
            _turn = turn;
            if (raisePropertyChangedEvent)
                RaisePropertyChangedEvent(nameof(Turn));
        }

        public void SetLocateToCenter(bool locateToCenter, bool raisePropertyChangedEvent = false)
        {
            _locateToCenter = locateToCenter;
            if (raisePropertyChangedEvent)
                RaisePropertyChangedEvent(nameof(LocateToCenter));
        }

        protected override List<BaseCommonLibrary.IRegion> ExecuteGetRegions(bool setRegions = true)
        {
            // With no chart or point there is nothing to place, so the regions are cleared and the
            // cache is left as it was.
            if (ReferenceEquals(null, Chart) || ReferenceEquals(null, Point))
                return ClearRegions();

            float zoom = (float)Chart.Zoom;
            PointF pointf = ChartExtensions.Convert(Chart, ChartUnit.Chart100, Point, AxisX, AxisY).GetPointF();

            var points = new[]
            {
                new PointF(0, -1),
                new PointF(-0.8660255f /*sin(-60)*/, 0.5f /*cos(-60)*/),
                new PointF(0.8660255f /*sin(60)*/, 0.5f /*cos(60)*/),
            };

            // Example: a Size of 10 by 14 gives 5, and at zoom 2 this becomes 2.5 chart units.
            float size = Math.Min(Size.Width / 2, Size.Height / 2);
            size /= zoom;

            using (var matrix = new System.Drawing.Drawing2D.Matrix())
            {
                matrix.Scale(size, size);
                // Scaling moves the tip (0,-1) to (0,-size), and this shift brings it to (0,0).
                // The tip then sits on the point and the body extends before rotation.
                if (!_locateToCenter)
                {
                    matrix.Translate(0, size, System.Drawing.Drawing2D.MatrixOrder.Append);
                }
                matrix.Rotate((float)Turn, System.Drawing.Drawing2D.MatrixOrder.Append);
                matrix.Translate(pointf.X, pointf.Y, System.Drawing.Drawing2D.MatrixOrder.Append);
                matrix.TransformPoints(points);
            }
            _drawPoints = points;

            Bounds = BaseCommonLibrary.Utils.GetBounds(points);

            // Half the pen width plus a half unit, so width 3 gives 2; zero without a style or
            // border pen.
            double borderSize = ReferenceEquals(null, Style) || ReferenceEquals(null, Style.BorderPen)
                ? 0
                : (Style.BorderPen.Width + 1) / 2;

            var reg = new PolylineRegion(points, true, borderSize);

            // With setRegions false the region is returned unstored, though the cache and Bounds
            // are still updated.
            return setRegions ? SetRegions(reg) : new List<IRegion>(new[] { reg });
        }

        protected override void ExecuteOpenGLPaint(Visualizer prev = null, Visualizer next = null)
        {
            if (ReferenceEquals(null, Chart))
                return;
            if (ReferenceEquals(null, _drawPoints) || _drawPoints.Length != 3)
                return;

            OpenGLPainter.FillTriangle(_drawPoints, Style.FillBrush);
            OpenGLPainter.DrawTriangle(_drawPoints, Style.BorderPen);
        }
    }
}

/*
 * Draws a straight segment between two chart points, which can be tied to two PointVisualizer
 * markers whose Changed events keep the endpoints in step. Endpoints are set directly or copied
 * from the attached markers, and the link to a marker is dropped once it reports a different
 * chart. ExecuteGetRegions converts both endpoints to Chart100 units, caches them in _start and
 * _end, and builds the hit region and bounds. ExecuteOpenGLPaint later draws from those cached
 * values, so a region pass has to come before painting. When the line is selected, a wider
 * highlight stroke is drawn beneath it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ContentAlignment = System.Drawing.ContentAlignment;
using System.Drawing;
using BaseCommonLibrary;

namespace Chart.OpenGL
{
    public class LineVisualizer : Visualizer
    {
        #region Fields
        /// <summary>
        /// Endpoint coordinates are kept in whatever unit the caller supplied; ExecuteGetRegions
        /// converts them to Chart100 on each pass.
        /// </summary>
        private ChartPoint _point1;
        private ChartPoint _point2;

        /// <summary>
        /// Optional markers that the endpoints follow; while one is attached, its Changed event
        /// overwrites the matching endpoint field.
        /// </summary>
        private PointVisualizer _first;
        private PointVisualizer _second;

        /// <summary>
        /// Selects the painting branch that rounds the endpoints up to whole units before drawing.
        /// </summary>
        private bool _round;

        // Vars for check
        private PointF _start;
        /// <summary>
        /// Chart100 endpoints cached by ExecuteGetRegions and read by ExecuteOpenGLPaint, so
        /// painting shows the values from the last region pass that got past its early exits.
        /// </summary>
        private PointF _end;
        #endregion

        #region Constructors
        public LineVisualizer()
        {
            // Set without a notification; the ZoomIndependent setter below rejects false, so the
            // visualizer starts in the only mode it accepts.
            this.SetZoomIndependent(true, false);
        }
        #endregion

        #region Properties
        public LineStyle Style
        {
            // Null when no style is set or the stored style is not a LineStyle; both
            // ExecuteGetRegions and ExecuteOpenGLPaint then return early.
            get { return _style as LineStyle; }
            set { this.SetStyle(value, false); }
        }
        public override bool NeedUpdateRegionOnZoomChanged
        {
            get { return true; }
        }
        public override bool ZoomIndependent
        {
            get { return base.ZoomIndependent; }
            set
            {
                // Only true is accepted; assigning false throws before the base value changes.
                if (!value) { throw new Exception("LineVisualizer не поддерживает значение ZoomIndependent = false"); }
                base.ZoomIndependent = value;
            }
        }
        public bool Round
        {
            get { return _round; }
            // Notifies only on a real change, so assigning the same value again raises nothing.
            set { if (_round != value) { _round = value; this.RaisePropertyChangedEvent("Round"); } }
        }
        public ChartPoint Point1
        {
            get { return _point1; }
            set
            {
                // The new value goes into the attached marker first so the marker and the line
                // agree; with no marker, only the local field changes.
                if (!ReferenceEquals(_first, null)) { _first.Point = value; }
                _point1 = value;
                this.RaisePropertyChangedEvent("Point1");
            }
        }
        public ChartPoint Point2
        {
            get { return _point2; }
            set
            {
                if (!ReferenceEquals(_second, null)) { _second.Point = value; }
                _point2 = value;
                this.RaisePropertyChangedEvent("Point2");
            }
        }

        public PointVisualizer First
        {
            get { return _first; }
            set 
            {
                if (_first != value)
                {
                    // The handler is removed from the old marker before the field is replaced, so
                    // a marker that has been swapped out no longer drives this endpoint.
                    if (!ReferenceEquals(null, _first)) { _first.Changed -= OnFirstChanged; }
                    _first = value;
                    if (!ReferenceEquals(null, _first))
                    {
                        // Takes the new marker's current coordinates without raising Point1; only
                        // First is announced.
                        _point1 = value.Point; 
                        _first.Changed += OnFirstChanged;
                    }
                    this.RaisePropertyChangedEvent("First"); 
                } 
            }
        }
        public PointVisualizer Second
        {
            get { return _second; }
            set 
            {
                if (_second != value)
                {
                    if (!ReferenceEquals(null, _second)) { _second.Changed -= OnSecondChanged; }
                    _second = value;
                    if (!ReferenceEquals(null, _second))
                    {
                        _point2 = value.Point;
                        _second.Changed += OnSecondChanged;
                    }
                    this.RaisePropertyChangedEvent("Second");
                } 
            }
        }
        #endregion

        #region Methods
        #region Set Values
        public void SetPoint1(ChartPoint point, bool raisePropertyChangedEvent = false)
        {
            // Stores the value without touching an attached marker, unlike the Point1 setter, and
            // notifies only when asked; OnFirstChanged uses this path, so a value taken from the
            // marker is not written back into it.
            _point1 = point; 
            if (raisePropertyChangedEvent) { this.RaisePropertyChangedEvent("Point1"); }
        }
        public void SetPoint2(ChartPoint point, bool raisePropertyChangedEvent = false)
        {
            _point2 = point; 
            if (raisePropertyChangedEvent) { this.RaisePropertyChangedEvent("Point2"); }
        }
        public void SetPoint1Point2(ChartPoint point1, ChartPoint point2, bool raisePropertyChangedEvent = false)
        {
            _point1 = point1; 
            _point2 = point2; 
            // Both notifications fire after both fields are set, so a listener reacting to Point1
            // already sees the new Point2.
            if (raisePropertyChangedEvent) { this.RaisePropertyChangedEvent("Point1"); this.RaisePropertyChangedEvent("Point2"); }
        }

        public void SetFirst(PointVisualizer first, bool raisePropertyChangedEvent = false)
        {
            // The First setter, with its own First notification, runs between BeginUpdate and
            // EndUpdate(false); the flag adds one more First notification after that bracket.
            this.BeginUpdate();
            this.First = first;
            this.EndUpdate(false);
            if (raisePropertyChangedEvent) { this.RaisePropertyChangedEvent("First"); }
        }
        public void SetSecond(PointVisualizer second, bool raisePropertyChangedEvent = false)
        {
            this.BeginUpdate();
            this.Second = second;
            this.EndUpdate(false);
            if (raisePropertyChangedEvent) { this.RaisePropertyChangedEvent("Second"); }
        }
        public void SetFirstSecond(PointVisualizer first, PointVisualizer second, bool raisePropertyChangedEvent = false)
        {
            this.BeginUpdate();
            this.First = first;
            this.Second = second;
            this.EndUpdate(false);
            if (raisePropertyChangedEvent) { this.RaisePropertyChangedEvent("First"); this.RaisePropertyChangedEvent("Second"); }
        }

        protected void OnFirstChanged(Object sender, EventArgs e)
        {
            PointVisualizer point = (PointVisualizer)sender;
            // A marker that now reports a different chart is cut loose: its handler is removed,
            // the field is nulled and First is raised, while _point1 keeps its last coordinates.
            // Otherwise the marker's Point is copied through SetPoint1 with a Point1 notification.
            if (!ReferenceEquals(point.Chart, this.Chart))
            {
                _first.Changed -= OnFirstChanged;
                _first = null;
                this.RaisePropertyChangedEvent("First");
            }
            else { this.SetPoint1(point.Point, true); }
        }
        protected void OnSecondChanged(Object sender, EventArgs e)
        {
            PointVisualizer point = (PointVisualizer)sender;
            // Same rule as for the first marker, applied to the second endpoint and to
            // Second/Point2.
            if (!ReferenceEquals(point.Chart, this.Chart))
            {
                _second.Changed -= OnSecondChanged;
                _second = null;
                this.RaisePropertyChangedEvent("Second");
            }
            else { this.SetPoint2(point.Point, true); }
        }

        #endregion

        #region Base Overrides
        protected override List<IRegion> ExecuteGetRegions(bool setRegions = true)
        {
            // A missing chart, either endpoint or a LineStyle yields cleared regions and leaves
            // _start and _end untouched.
            if (ReferenceEquals(Chart, null)
                || ReferenceEquals(_point1, null)
                || ReferenceEquals(_point2, null)
                || ReferenceEquals(Style, null))
            { return this.ClearRegions(); }

            // Both endpoints are converted to Chart100 units on the line's axes, whatever unit
            // they were given in.
            _start = this.Chart.Convert(ChartUnit.Chart100, _point1, AxisX, AxisY).GetPointF();
            _end = this.Chart.Convert(ChartUnit.Chart100, _point2, AxisX, AxisY).GetPointF();

            // A zero-length segment gets no region, for example when both endpoints map to (5, 5).
            if (_start == _end) { return this.ClearRegions(); }

            // Half the pen width plus half a unit widens the hit area around the segment; a 3-wide
            // pen gives (3 + 1) / 2 = 2.
            float borderExtendsion = (Style.Pen.Width + 1) / 2f;
            // The region is an open two-point polyline. The Bounds that follow are the segment's
            // box, not widened by the pen: start (10, 40) and end (30, 20) give left 10, top 20,
            // right 30, bottom 40.
            IRegion region = new PolylineRegion(new PointF[] { _start, _end }, false, borderExtendsion);
            
            // Область видимости
            this.Bounds = RectangleF.FromLTRB(
                Math.Min(_start.X, _end.X), Math.Min(_start.Y, _end.Y),
                Math.Max(_start.X, _end.X), Math.Max(_start.Y, _end.Y));

            // With setRegions false, the region is only returned in a new list and is not stored
            // on the visualizer.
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
            // Painting needs a chart and a LineStyle but not the endpoints; it draws whatever
            // _start and _end the last region pass left.
            if (ReferenceEquals(Chart, null)
                || ReferenceEquals(Style, null)) { return; }

            if (!_round)
            {
                // The highlight stroke is drawn first, with width equal to the pen width plus
                // PenInfo.Highlight.Width, so the normal stroke on top leaves it showing as a
                // border; a 2-wide pen and a 3-wide highlight give 5.
                if (this.ShowState == VisualizerShowState.Select)
                {
                    PenInfo selectPen = new PenInfo(PenInfo.Highlight.Color,
                        Style.Pen.Width + PenInfo.Highlight.Width, 1, 0xFFFF, System.Drawing.Drawing2D.DashStyle.Solid);
                    OpenGLPainter.DrawLine(selectPen, _start.X, _start.Y, _end.X, _end.Y);
                }
                OpenGLPainter.DrawLine(this.Style.Pen, _start.X, _start.Y, _end.X, _end.Y);
            }
            else
            {
                // Point.Ceiling rounds each coordinate up, so (10.2, 5.7) becomes (11, 6); the
                // cached _start and _end are not changed.
                PointF start = Point.Ceiling(_start);
                PointF end = Point.Ceiling(_end);
                if (this.ShowState == VisualizerShowState.Select)
                {
                    PenInfo selectPen = new PenInfo(PenInfo.Highlight.Color, 
                        Style.Pen.Width + PenInfo.Highlight.Width, 1, 0xFFFF, System.Drawing.Drawing2D.DashStyle.Solid);
                    OpenGLPainter.DrawLine(selectPen, start.X, start.Y, end.X, end.Y);
                }
                // Same drawing order as the unrounded branch, using the rounded coordinates.
                OpenGLPainter.DrawLine(Style.Pen, start.X, start.Y, end.X, end.Y);
            }
        }
        #endregion

        #endregion
    }
}

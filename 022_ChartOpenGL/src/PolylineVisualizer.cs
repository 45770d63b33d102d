/*
 * Draws an open or closed polyline through a list of points, with optional per-segment pens,
 * vertex dots and, when the ends meet, a filled interior. Any change to the Points list triggers a
 * full refresh. ExecuteGetRegions converts the points to chart coordinates, copies them into
 * _drawPoints and builds the bounds and hit region. ExecuteOpenGLPaint draws only from
 * _drawPoints. The stroke pen comes from a PolylineStyle's BorderPen, or from the Pen when the
 * style is a LineStyle.
 */
using System;
using System.Collections.Generic;
using BaseCommonLibrary;
using System.Windows.Forms;
using Point = System.Drawing.Point;
using System.Drawing;
using OpenTK.Graphics.OpenGL;

namespace Chart.OpenGL
{
    public class PolylineVisualizer : Visualizer
    {
        #region Fields
        /// <summary>
        /// Decides in ExecuteGetRegions whether points are mapped through the axes (Source) or used
        /// as they are.
        /// </summary>
        protected ChartUnit _pointsUnits;
        protected readonly EventedList<PointF> _points = new EventedList<PointF>();
        /// <summary>
        /// Radius of the dot drawn at every vertex; 0 or less draws no dots.
        /// </summary>
        protected float _pointsRadius;

        /// <summary>
        /// Enables the fill in painting and is passed on to PolylineRegion.
        /// </summary>
        protected bool _canBePolygon;

        /// <summary>
        /// Pens keyed by segment index, where segment i joins point i to point i + 1; segments
        /// without a key use the default pen.
        /// </summary>
        protected readonly SortedList<int, PenInfo> _partsPens = new SortedList<int, PenInfo>();

        /// <summary>
        /// Chart-coordinate copy of the points from the last region pass; painting reads only this
        /// list.
        /// </summary>
        protected readonly List<PointF> _drawPoints = new List<PointF>();
        #endregion Fields

        #region Constructors

        public PolylineVisualizer()
        {
            this.SetZoomIndependent(true, false);

            // Every change to the list runs Refresh with all four flags set.
            _points.AfterChanged += (s, e) => { this.Refresh(true, true, true, true); };
        }

        public PolylineVisualizer(IEnumerable<PointF> points)
            : this()
        {
            // Fills the underlying List after this() has attached the change handler.
            _points.List.AddRange(points);
        }
        #endregion Constructors

        #region Properties
        public PolylineStyle Style
        {
            get { return _style as PolylineStyle; }
            set { this.SetStyle(value, false); }
        }
        public override bool NeedUpdateRegionOnZoomChanged
        {
            // False because the regions are built from point coordinates and a pen width only,
            // with no zoom term.
            get { return false; }
        }
        public override bool ZoomIndependent
        {
            get { return base.ZoomIndependent; }
            set
            {
                if (!value) { throw new Exception("PolylineVisualizer не поддерживает значение ZoomIndependent = false"); }
                base.ZoomIndependent = value;
            }
        }
        public EventedList<PointF> Points
        {
            get { return _points; }
        }
        /// <summary>
        /// Необходимо допускается только ChartUnit.Source или ChartUnit.Chart100.
        /// </summary>
        /// <exception cref="ArgumentException">If set value is neither ChartUnit.Source nor ChartUnit.Chart100.</exception>
        public ChartUnit PointsUnits
        {
            get { return _pointsUnits; }
            set
            {
                // Only Source and Chart100 pass; any other unit throws ArgumentException and keeps
                // the old value.
                if (value != ChartUnit.Source && value != ChartUnit.Chart100) { throw new ArgumentException("Допускается только ChartUnit.Source или ChartUnit.Chart100", "value"); }
                _pointsUnits = value;
            }
        }
        public float PointsRadius
        {
            get { return _pointsRadius; }
            // Compared with float.Equals, so setting the same radius again raises nothing.
            set { if (!_pointsRadius.Equals(value)) { _pointsRadius = value; this.RaisePropertyChangedEvent("PointsRadius"); } }
        }
        public bool CanBePolygon
        {
            get { return _canBePolygon; }
            set { if (_canBePolygon != value) { _canBePolygon = value; this.RaisePropertyChangedEvent("CanBePolygon"); } }
        }

        public SortedList<int, PenInfo> PartsPens
        {
            get { return _partsPens; }
        }
        #endregion Properties

        #region Methods
        #region Set Values
        public void SetPointsUnits(ChartUnit pointsUnits, bool raisePropertyChangedEvent = false)
        {
            _pointsUnits = pointsUnits;
            if (raisePropertyChangedEvent) { this.RaisePropertyChangedEvent("PointsUnits"); }
        }
        public void SetPointsRadius(float pointsRadius, bool raisePropertyChangedEvent = false)
        {
            _pointsRadius = pointsRadius;
            if (raisePropertyChangedEvent) { this.RaisePropertyChangedEvent("PointsRadius"); }
        }
        public void SetCanBePolygon(bool canBePolygon, bool raisePropertyChangedEvent = false)
        {
            _canBePolygon = canBePolygon;
            if (raisePropertyChangedEvent) { this.RaisePropertyChangedEvent("CanBePolygon"); }
        }
        #endregion

        #region Base Overrides
        protected override List<IRegion> ExecuteGetRegions(bool setRegions = true)
        {
            // With no chart or no points, the draw list is emptied too, so painting draws nothing.
            if (ReferenceEquals(Chart, null) || Points.Count == 0) { _drawPoints.Clear(); return this.ClearRegions(); }

            List<PointF> points = new List<PointF>(_points.Count);
            if (_points.Count > 0)
            {
                // Source values are mapped axis by axis, so a Source point (x, y) becomes
                // (AxisX.ValueToChart(x), AxisY.ValueToChart(y)) cast to float; Chart100 points
                // are taken from the stored list as they are.
                if (_pointsUnits == ChartUnit.Source)
                {
                    for (int i = 0; i < _points.Count; i++)
                    {
                        points.Add(new PointF((float)this.AxisX.ValueToChart(_points[i].X), (float)this.AxisY.ValueToChart(_points[i].Y)));
                    }
                }
                else { points = _points.List; }
            }
            // _drawPoints receives its own copy of the converted points, so painting does not read
            // the stored list.
            _drawPoints.Clear();
            _drawPoints.AddRange(points);

            // The bounds cover the points alone, not the pen width.
            this.Bounds = Utils.GetBounds(points.ToArray());

            // Область восприятия
            double pen = 0;
            // The hit tolerance is half the pen width plus half a unit, taken from a
            // PolylineStyle's BorderPen, else a LineStyle's Pen, else 0 when there is no style or
            // pen; a 4-wide pen gives 2.5.
            if (!ReferenceEquals(null, this._style))
            {
                if ((this._style is PolylineStyle) && !ReferenceEquals(null, (this._style as PolylineStyle).BorderPen))
                {
                    pen = ((this._style as PolylineStyle).BorderPen.Width + 1) / 2f;
                }
                else if ((this._style is LineStyle) && !ReferenceEquals(null, (this._style as LineStyle).Pen))
                {
                    pen = ((this._style as LineStyle).Pen.Width + 1f) / 2f;
                }
            }
            IRegion region = new PolylineRegion(points, _canBePolygon, pen);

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

            // Works on an array snapshot of the points from the last region pass.
            PointF[] points = _drawPoints.ToArray();
            // A LineStyle draws with its pen, as the hit area above takes it.
            PenInfo borderPen = (this._style is LineStyle) ? (this._style as LineStyle).Pen : Style.BorderPen;
            
            // Fewer than two points draws no lines and no fill, though the vertex dots below still
            // appear.
            if (points.Length >= 2)
            {
                // Fill poly
                if (_canBePolygon && !(this._style is LineStyle)
                    && points[0] == points[points.Length - 1])
                {
                    // Filling needs CanBePolygon, a style that is not a LineStyle, and a closed
                    // path whose last point equals the first; it is skipped when ActivateBrushInfo
                    // returns false.
                    if (OpenGLPainter.ActivateBrushInfo(this.Style.FillBrush))
                    {
                        GL.Begin(BeginMode.Polygon);
                        // The repeated closing point is left out, so a closed square given as five
                        // points sends four vertices.
                        for (int i = 0; i < points.Length - 1; i++)
                        {
                            GL.Vertex2(points[i].X, points[i].Y);
                        }
                        GL.End();
                        OpenGLPainter.DeactivateBrushInfo(this.Style.FillBrush);
                    }
                }

                // Without segment pens, the whole path is drawn in one call; when selected, a
                // wider highlight path goes down first and the normal path is drawn on top.
                if (_partsPens.Count == 0)
                {
                    if (this.ShowState == VisualizerShowState.Select)
                    {
                        PenInfo selectPen = new PenInfo(PenInfo.Highlight.Color, 
                            borderPen.Width + PenInfo.Highlight.Width, 1, 0xFFFF, System.Drawing.Drawing2D.DashStyle.Solid);
                        OpenGLPainter.DrawPolylineSafe(selectPen, points);
                    }
                    OpenGLPainter.DrawPolylineSafe(borderPen, points);
                }
                else
                {
                    // With segment pens, each segment's highlight is widened from that segment's
                    // own pen: with PartsPens {1: a 4-wide pen}, segment 1 gets 4 plus the
                    // highlight width, while the other segments are widened from the default pen.
                    if (this.ShowState == VisualizerShowState.Select)
                    {
                        for (int i = 0; i < points.Length - 1; i++)
                        {
                            PenInfo pen = ((_partsPens.ContainsKey(i)) ? _partsPens[i] : borderPen);
                            pen = new PenInfo(PenInfo.Highlight.Color,
                                pen.Width + PenInfo.Highlight.Width, 1, 0xFFFF, System.Drawing.Drawing2D.DashStyle.Solid);
                            OpenGLPainter.DrawLine(pen, points[i], points[i + 1]);
                        }
                    }

                    if (_partsPens.Count == 0) { OpenGLPainter.DrawPolylineSafe(borderPen, points); }
                    else
                    {
                        // Each segment is drawn with its own pen or the default one: four points
                        // with PartsPens {1: red} draw segments 0 and 2 with the default pen and
                        // segment 1 in red.
                        for (int i = 0; i < points.Length - 1; i++)
                        {
                            OpenGLPainter.DrawLine((_partsPens.ContainsKey(i)) ? _partsPens[i] : borderPen, points[i], points[i + 1]);
                        }
                    }
                }
            }

            // Vertex dots use the stroke pen's color and are also given Chart.Zoom.
            if (_pointsRadius > 0f)
            {
                for (int i = 0; i < points.Length; i++)
                {
                    OpenGLPainter.FillCircle(points[i], _pointsRadius, borderPen.Color, Chart.Zoom);
                }
            }
        }
        #endregion

        #endregion
    }
}

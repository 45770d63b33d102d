/*
 * Shows a text label in a bordered box anchored at a chart point and hides it again after a delay.
 * Show sets the text and point, attaches the popup to a chart when needed, and arms a one-shot
 * System.Threading.Timer. The timer callback runs on a pool thread and marshals Hide to the chart
 * through ChartGuiUtils.BeginInvoke. ExecuteGetRegions measures the text with a QFont from the
 * chart, adds padding, converts the pixel size to chart units and positions the box by shift and
 * alignment, caching it in _layout. ExecuteOpenGLPaint draws that cached box and then the text in
 * pixel space, sharing the cached font with the region pass.
 */
using System;
using System.Collections.Generic;
using BaseCommonLibrary;
using Padding = System.Windows.Forms.Padding;
using ContentAlignment = System.Drawing.ContentAlignment;
using System.Drawing;
using System.Threading;
using QFont = QuickFont.QFont;
using OpenTK;
using OpenTK.Graphics.OpenGL;

namespace Chart.OpenGL
{
    public class PopupVisualizer : Visualizer
    {
        #region Fields
        private ChartPoint _point;
        private ChartPoint _shift;
        /// <summary>
        /// Fires once per Show; a period of -1 passed to Change means it does not repeat.
        /// </summary>
        private readonly Timer _timer;
        /// <summary>
        /// Space in pixels around the text: 5 on the left and right, 3 at the top and bottom.
        /// </summary>
        private Padding _padding = new Padding(5, 3, 5, 3);
        private string _text = "";
        private ContentAlignment _alignment = ContentAlignment.BottomLeft;

        /// <summary>
        /// Display time in milliseconds before the popup hides itself.
        /// </summary>
        private int _showTime = 2000;
        #endregion

        #region Constructors
        public PopupVisualizer()
        {
            // Flags are set without notifications: not background, not draggable, not selectable,
            // and zoom independent.
            this.SetIsBackground(false, false);
            this.SetAllowDrag(false, false);
            this.SetCanSelect(false, false);
            this.SetZoomIndependent(true, false);

            // Installs the default style before anything is measured or drawn.
            this.SetStyle(true);
            // The callback runs on a thread-pool thread, so Hide is queued to the chart through
            // ChartGuiUtils.BeginInvoke rather than run here.
            _timer = new Timer((object state) => { ChartGuiUtils.BeginInvoke(Chart, new Action(Hide), false); });
        }
        #endregion

        #region Properties
        public PopupStyle Style
        {
            get { return _style as PopupStyle; }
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
                if (!value) { throw new Exception("PopupVisualizer не поддерживает значение ZoomIndependent = false"); }
                base.ZoomIndependent = value;
            }
        }
        public int ShowTime
        {
            get { return _showTime; }
            // Takes effect at the next Show, where it is passed to the timer; the setter raises no
            // notification.
            set { _showTime = value; }
        }
        /// <summary>
        /// Координаты точки среза
        /// </summary>
        public ChartPoint Point
        {
            get { return _point; }
            set 
            { 
                // Stored and announced even when the value is unchanged.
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
        public Padding Padding
        {
            get { return _padding; }
            set
            {
                _padding = value;
                this.RaisePropertyChangedEvent("Padding");
            }
        }
        public string Text
        {
            get { return _text; }
            set { if (_text != value) { _text = value; this.RaisePropertyChangedEvent("Text"); } }
        }
        public ContentAlignment Alignment
        {
            get { return _alignment; }
            set { if (_alignment != value) { _alignment = value; this.RaisePropertyChangedEvent("Alignment"); } }
        }
        #endregion

        #region Methods
        public override void SetStyle(bool raisePropertyChangedEvent = true)
        {
            // Builds the style from a null first argument, two brushes and a 2-wide black pen.
            this.Style = new PopupStyle(null, 
                new BrushInfo(Color.Black), 
                new BrushInfo(Color.White), 
                new PenInfo(Color.Black, 2));
            // Keeps the style's current font family and sets it to 12 point regular.
            Style.Font.Font = new Font(Style.Font.Font.FontFamily, 12, FontStyle.Regular);
        }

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
        public void SetPadding(Padding padding, bool raisePropertyChangedEvent = false)
        {
            _padding = padding;
            if (raisePropertyChangedEvent) { this.RaisePropertyChangedEvent("Padding"); }
        }
        public void SetText(String text, bool raisePropertyChangedEvent = false)
        {
            _text = text;
            if (raisePropertyChangedEvent) { this.RaisePropertyChangedEvent("Text"); }
        }
        public void SetAlignment(ContentAlignment alignment, bool raisePropertyChangedEvent = false)
        {
            _alignment = alignment;
            if (raisePropertyChangedEvent) { this.RaisePropertyChangedEvent("Alignment"); }
        }
        #endregion

        #region Base Overrides
        public override string ToString()
        {
            // Wraps the text in double quotes, so Hi prints as "Hi".
            return String.Format("\"{0}\"", _text);
        }
        #endregion

        #region My Methods
        public void Show(OpenGLChart chart, String text, ChartPoint point)
        {
            // Text and point are stored without notifications. A different chart is joined by
            // setting visibility first and then calling SetChart with notification; otherwise only
            // Visible is switched on.
            _text = text;
            _point = point;
            if (!ReferenceEquals(Chart, chart))
            {
                this.SetVisible(true, false);
                this.SetChart(chart, true);
            }
            else { this.Visible = true; }
            // Each call restarts the countdown, so with ShowTime 2000 the popup hides about two
            // seconds after the latest Show.
            _timer.Change(ShowTime, -1);
        }
        public void Hide()
        {
            // Disarms the timer before hiding.
            _timer.Change(-1, -1);
            Visible = false;
        }
        #endregion

        // Vars for check
        private RectangleF _layout = new RectangleF(0, 0, 0, 0);

        protected override List<IRegion> ExecuteGetRegions(bool setRegions = true)
        {
            // Without a chart, regions are cleared and _layout keeps its previous value, which
            // painting still reads.
            if (ReferenceEquals(Chart, null)) { return this.ClearRegions(); }

            float zoom = (float)Chart.Zoom;

            SizeF textSize = SizeF.Empty;
            // Empty or null text measures as zero, leaving only the padding; the fetched font is
            // also cached in _drawFont for painting.
            if (!String.IsNullOrEmpty(_text))
            {
                _drawFont = this.OpenGLChart.GetQFont(this.Style.Font.Font);
                if (!ReferenceEquals(null, _drawFont))
                {
                    textSize = OpenGLPainter.MeasureString(_drawFont, Utils.RP(_text));
                }
            }
            // Padding is added in pixels, so text measuring 80 by 14 becomes 90 by 20.
            textSize.Width += _padding.Left + _padding.Right;
            textSize.Height += _padding.Top + _padding.Bottom;
            // Then pixels become chart units: at zoom 2, 90 by 20 becomes 45 by 10.
            if (ZoomIndependent)
            {
                textSize = new SizeF(textSize.Width / zoom, textSize.Height / zoom);
            }

            // The anchor is converted to Chart100 and shifted, and ApplyContentAlignmentToPoint
            // then places the box relative to it using the box size; the resulting corner and size
            // become _layout.
            PointF chartPoint = this.Chart.Convert(ChartUnit.Chart100, _point, AxisX, AxisY).GetPointF();
            chartPoint = ApplyShiftToPoint(_shift, chartPoint, this.Chart);
            chartPoint = ApplyContentAlignmentToPoint(_alignment, textSize, chartPoint);
            _layout = new RectangleF(chartPoint, textSize);

            // Bounds and region reach past _layout by half the border width plus half a unit,
            // which is not divided by zoom.
            float borderExtendsion = (Style.BorderPen.Width + 1) / 2f;
            this.Bounds = Utils.ExtendRectangleF(_layout, borderExtendsion);

            IRegion region = new RectangleRegion(_layout, borderExtendsion, false);

            if (setRegions)
            {
                return this.SetRegions(region);
            }
            else
            {
                return new List<IRegion>(new IRegion[] { region });
            }
        }

        /// <summary>
        /// QFont shared by the region pass, which measures with it, and the paint pass, which draws
        /// with it.
        /// </summary>
        QFont _drawFont;
        protected override void ExecuteOpenGLPaint(Visualizer prev = null, Visualizer next = null)
        {
            if (ReferenceEquals(Chart, null)) { return; }

            bool isFirstTime = false;
            if (ReferenceEquals(_drawFont, null)) { isFirstTime = true; }

            _drawFont = this.OpenGLChart.GetQFont(this.Style.Font.Font);

            // When no font was cached before this paint, ExecuteGetRegions runs again after the
            // font is fetched, so _layout reflects the measured text.
            if (isFirstTime && !ReferenceEquals(null, (ReferenceEquals(_drawFont, null)))) { this.ExecuteGetRegions(); }

            RectangleF rectangle = _layout;
            // The box is filled and then outlined from _layout as the last region pass left it.
            OpenGLPainter.FillRectangle(rectangle, Style.FillBrush.Color);
            OpenGLPainter.DrawRectangle(rectangle, Style.BorderPen);

            if (!ReferenceEquals(null, _drawFont))
            {
                try
                {
                    GL.PushMatrix();
                    // Scaling by 1 / zoom lets the text be drawn in pixel units, so its size stays
                    // the same at any zoom.
                    GL.Scale(1 / Chart.Zoom, 1 / Chart.Zoom, 1);
                }
                catch { }

                try
                {
                    float zoom = (float)Chart.Zoom;

                    _drawFont.Options.Colour = new OpenTK.Graphics.Color4(this.Style.Foreground.Color);
                    // The box corner is scaled back to pixels, truncated to int and offset by the
                    // left and top padding: left 10 at zoom 2 with padding 5 gives x = 25.
                    OpenGLPainter.DrawString(Utils.RP(_text), _drawFont,
                        new Vector2((int)(rectangle.Left * zoom) + _padding.Left, (int)(rectangle.Top * zoom) + _padding.Top));
                }
                catch { }

                // Each step sits in its own try block, so a failure while pushing, scaling or
                // drawing still reaches PopMatrix.
                try
                {
                    GL.PopMatrix();
                }
                catch { }
            }
        }
    }
}

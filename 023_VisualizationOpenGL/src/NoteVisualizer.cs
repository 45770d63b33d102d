/*
 * Draws a note on a map chart as a box of fixed screen size, made of a header (text or a weather
 * image) above the content text, with an optional leader line back to the note's anchor point. The
 * note's type and severity pick a NoteStyle from MapChartStyle and decide whether a weather image
 * and a hint are used. SetStyle runs again whenever the registered note raises change events.
 * ExecuteGetRegions measures the parts with QFont, places the box from the note's Point or Shift,
 * and sets Bounds, the hit region and the line's end points. ExecuteOpenGLPaint draws from those
 * cached rectangles, and Move turns a drag into a new Shift on the note.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using OpenTK;
using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;
using QuickFont;
using OpenTK.Input;
using System.Windows.Forms;

using ZENDALOR;
using Chart.OpenGL;
using BaseCommonLibrary;
using System.IO;
using static Visualization.OpenGL.MapChartStyle;

namespace Visualization.OpenGL
{
	/// <summary>
	/// Sizes are measured in screen pixels and divided by the chart zoom to get chart units, so the
	/// box keeps the same on-screen size at any zoom.
	/// </summary>
	public class NoteVisualizer : Visualizer
	{
		/// <summary>
		/// Registered as an inner object, so its change events restyle this visualizer; null is
		/// allowed and makes painting and region building bail out.
		/// </summary>
		private Note _note = null;
		/// <summary>
		/// Leader line child; it stays null until UpdateChilds runs with ShowLine true.
		/// </summary>
		private LineVisualizer _line = null;

        /// <summary>
        /// Fonts are fetched from the style on each measure or paint; a null font leaves the
        /// matching text size empty.
        /// </summary>
        private QFont _drawHeaderFont = null;
        private QFont _drawContentFont = null;
        
        /// <summary>
        /// Weather image chosen by SetStyle, or null for notes without one.
        /// </summary>
        private Image _image = null;
        /// <summary>
        /// Image size scaled to fit a 64x64 pixel box, computed in ExecuteGetRegions.
        /// </summary>
        private SizeF _imageSize = Size.Empty;
        /// <summary>
        /// The image the current GL texture was built from, compared by reference on paint.
        /// </summary>
        private Image _imageTextureSource = null;
        /// <summary>
        /// Keyed by note header and filled once by the static constructor.
        /// </summary>
        public static readonly Dictionary<String, Image> WeatherImages = null;

        static NoteVisualizer()
        {
            // With no startup path, the table stays empty, so no note gets an image.
            String path = Utils.GetStartupPath();
            if (!String.IsNullOrEmpty(path))
            {
                path = Path.Combine(path, "Images", "WeatherImages");
                WeatherImages = Utils.LoadImages(path);
            }
            else 
            {
                WeatherImages = new Dictionary<String, Image>();
            }
        }

		/// <summary>
		/// Sets a placeholder note last; the Note setter then runs SetStyle and registers it.
		/// SetShowLine raises no event here.
		/// </summary>
		public NoteVisualizer(bool showLine = true)
		{
            SetZoomIndependent(true);
            SetIsBackground(false);

            SetAllowDrag(true);

            SetShowLine(showLine);
            Note = new Note("Заголовок", "Содержание");
		}

        public NoteStyle Style
        {
            get
            {
                return (NoteStyle)_style;
            }
            set
            {
                SetStyle(value, false);
            }
        }
        public override object TargetObject
        {
            get { return _note; }
        }
        /// <summary>
        /// Going through the Note setter unregisters the old note's change events.
        /// </summary>
        public override void ExecuteResetTargetObject()
        {
            Note = null;
        }
        /// <summary>
        /// Region sizes are divided by zoom, so any zoom change needs a new region.
        /// </summary>
        public override bool NeedUpdateRegionOnZoomChanged
        {
            get { return true; }
        }
        public override bool ZoomIndependent
        {
            get
            {
                return base.ZoomIndependent;
            }
            set
            {
                // All size math in this class assumes screen-pixel sizes divided by zoom, so false
                // is refused.
                if (!value)
                    throw new Exception("NoteVisualizer не поддерживает значение ZoomIndependent = false");
                else
                    base.ZoomIndependent = value;
            }
        }

        /// <summary>
        /// Passed to ApplyContentAlignmentToPoint together with the box size when placing the box.
        /// </summary>
        private ContentAlignment _alignment = ContentAlignment.TopLeft;
        private bool _showLine = true;
        /// <summary>
        /// Pixels added around measured header and content text: 5 left and right, 3 top and
        /// bottom.
        /// </summary>
        private Padding _padding = new Padding(5, 3, 5, 3);
        /// <summary>
        /// OpenGL texture id, created on the first paint that has an image.
        /// </summary>
        private int? _imageTexture = null; 
        /// <summary>
        /// Position in chart units but width and height in screen pixels; paint divides the sizes
        /// by zoom.
        /// </summary>
        private RectangleF _layout = new RectangleF(0f, 0f, 0f, 0f);
        private RectangleF _headerRec = new RectangleF(0f, 0f, 0f, 0f);
        /// <summary>
        /// Header and content rectangles both start at the layout position; paint places the
        /// content below the header.
        /// </summary>
        private RectangleF _contentRec = new RectangleF(0f, 0f, 0f, 0f);
        
        public Note Note
        {
            get
            {
                return _note;
            }
            set
            {
                // Acts only on a new reference. The old note is unregistered before the swap, so
                // its events stop restyling. SetStyle runs before the event, so listeners see the
                // new style.
                if (!Object.ReferenceEquals(_note, value))
                {
                    UnregisterInnerObject(_note);
                    _note = value;

                    SetStyle();
                    RegisterInnerObject(_note);

                    RaisePropertyChangedEvent("Note");
                }
            }
        }
        public ContentAlignment Alignment
        {
            get
            {
                return _alignment;
            }
            set
            {
                if (_alignment != value)
                {
                    _alignment = value;
                    RaisePropertyChangedEvent("Alignment");
                }
            }
        }
        public bool ShowLine
        {
            get
            {
                return _showLine;
            }
            set
            {
                if (_showLine != value)
                {
                    _showLine = value;
                    RaisePropertyChangedEvent("ShowLine");
                }
            }
        }
        public LineVisualizer Line
        {
            get
            {
                return _line;
            }
        }
        public Padding Padding
        {
            get
            {
                return _padding;
            }
            set
            {
                _padding = value;
                // Unlike Alignment and ShowLine, this raises the event even when the value is
                // unchanged.
                RaisePropertyChangedEvent("Padding");
            }
        }

        /// <summary>
        /// The Note setter raises its own event on a reference change, so the flag adds one more
        /// Note event, even for the same note.
        /// </summary>
        public void SetNote(Note note, bool raisePropertyChangedEvent = false)
        {
            BeginUpdate();
            Note = note;
            EndUpdate(false);

            if (raisePropertyChangedEvent)
            {
                RaisePropertyChangedEvent("Note");
            }
        }
        /// <summary>
        /// These Set methods store the value without an equality check and raise the event only
        /// when asked.
        /// </summary>
        public void SetAlignment(ContentAlignment alignment, bool raisePropertyChangedEvent = false)
        {
            _alignment = alignment;
            if (raisePropertyChangedEvent)
            {
                RaisePropertyChangedEvent("Alignment");
            }
        }
        public void SetShowLine(bool showLine, bool raisePropertyChangedEvent = false)
        {
            _showLine = showLine;
            if (raisePropertyChangedEvent)
            {
                RaisePropertyChangedEvent("ShowLine");
            }
        }
        public void SetPadding(Padding padding, bool raisePropertyChangedEvent = false)
        {
            _padding = padding;
            if (raisePropertyChangedEvent)
            {
                RaisePropertyChangedEvent("Padding");
            }
        }

        public override void StartDrag()
        {
            // Hides the leader line while dragging; UpdateChilds keeps it hidden while DragMode is
            // on.
            if (!Object.ReferenceEquals(null, _line))
                _line.Visible = false;
            base.StartDrag();
        }
        public override void Move(double dxOnChart, double dyOnChart)
        {
            SetRequiredReappend(false);

            BeginUpdate();
            try
            {
                if (_note.Type == NoteType.Flight)
                {
                    // Flight note shifts are kept in ZoomedChart units, so the drag delta is
                    // scaled by zoom; the shift stays the same screen offset from the anchor
                    // whatever the zoom.
                    double dxChart = dxOnChart * Chart.Zoom;
                    double dyChart = dyOnChart * Chart.Zoom;

                    // First drag of a flight note: the scaled delta becomes the shift.
                    if (Object.ReferenceEquals(null, _note.Shift))
                    {
                        _note.Shift = new ChartPoint(ChartUnit.ZoomedChart, dxChart, dyChart);
                    }
                    else
                    {
                        // Adds to the shift already there. Example: shift X 20, dx 2 at zoom 4
                        // gives 8, so the new X is 28.
                        _note.Shift = new ChartPoint(ChartUnit.ZoomedChart,
                            _note.Shift.X + dxChart, _note.Shift.Y + dyChart);
                    }
                }
                else
                {
                    // Non-flight notes move from their current shift, or from the anchor if no
                    // shift exists yet.
                    ChartPoint currentPoint = Object.ReferenceEquals(null, _note.Shift) ?
                      _note.Point : _note.Shift;

                    // Example: position (100, 50) in Chart100 units, dragged by (10, -5), becomes
                    // (110, 45). It is then stored as an absolute Panel shift.
                    PointF p = Chart.Convert(ChartUnit.Chart100, currentPoint, AxisX, AxisY).GetPointF();
                    p.X += (float)dxOnChart;
                    p.Y += (float)dyOnChart;

                    _note.SetShift(Chart.Convert(ChartUnit.Panel,
                        new ChartPoint(ChartUnit.Chart100, p.X, p.Y), AxisX, AxisY), false);
                }
            }
            catch (Exception ex)
            {
                // The error is logged and swallowed; EndUpdate, reappend and the Moved event still
                // run.
                Utils.Log.Add("Ошибка при перемещении NoteVisualizer-а", ex);
            }

            EndUpdate(true);
            SetRequiredReappend(true);
            RaiseMovedEvent();
        }

        /// <summary>
        /// Every inner-object change restyles first, then defers to the base handler.
        /// </summary>
        protected override void OnInnerObjectAfterChanged(object sender, EventArgs e)
        {
            SetStyle();
            base.OnInnerObjectAfterChanged(sender, e);
        }
        protected override void OnInnerObjectChanged(object sender, EventArgs e)
        {
            SetStyle();
            base.OnInnerObjectChanged(sender, e);
        }
        protected override void OnInnerObjectPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            SetStyle();
            base.OnInnerObjectPropertyChanged(sender, e);
        }

        public override void SetStyle(bool raisePropertyChangedEvent = true)
        {
            // Flight notes keep the style they already have; they are not restyled from the note's
            // type or severity.
            if (Object.ReferenceEquals(null, _note) ||
                _note.Type == NoteType.Flight)
                return;

            NoteStyle style = null;
            // Default notes get the default style; any other type gets MeteoDangerous when the
            // severity is Dangerous, otherwise Meteo.
            if (_note.Type == NoteType.Default)
            {
                style = MapChartStyle.MapChart.Notes.Default;
            }
            else
            {
                if (_note.SeverityLevel == SeverityLevel.Dangerous)
                {
                    style = MapChartStyle.MapChart.Notes.MeteoDangerous;
                }
                else
                {
                    style = MapChartStyle.MapChart.Notes.Meteo;
                }
            }

            if (raisePropertyChangedEvent)
                Style = style;
            else
                SetStyle(style, false);

            // A note with an image is looked up by its header in WeatherImages; a header with no
            // loaded image is treated as a note without an image. Image notes show their content as a hint.
            Image image;
            if (_note.HasImage && WeatherImages.TryGetValue(_note.Header, out image))
            {
                _image = image;
                SetShowHint(true);
            }
            else
            {
                _image = null;
                SetShowHint(false);
            }
        }
        protected override void UpdatePaintData()
        {
            base.UpdatePaintData();

            if (Object.ReferenceEquals(null, _note))
                return;

            // ShowHint is on only for notes that SetStyle gave an image, so their content appears
            // as the hint.
            if (ShowHint)
            {
                SetHint(_note.Content, false);
            }
        }
		protected override void UpdateChilds()
		{
			base.UpdateChilds();

			// With ShowLine off, no line is created, and an existing one is left as it is.
			if (!_showLine)
				return;

			if (Object.ReferenceEquals(null, _line))
			{
				// Created once with the line style current at that moment; it cannot be selected
				// and raises no events.
				this.Childs.Add(_line = new LineVisualizer()
				{
					IsBackground = this.IsBackground,
					CanSelect = false,
					Style = this.Style.LineStyle,
					AllowRaiseEvents = false,
					Owner = this,
					Visible = false,
					ZoomIndependent = true
				});
			}

			// Visible only when a note with a shift exists and no drag is under way;
			// ExecuteGetRegions may still hide it.
			_line.Visible = Object.ReferenceEquals(null, _note) ? false :
							(Object.ReferenceEquals(null, _note.Shift) ? false :
							(_showLine ? !this.DragMode : false));
		}
		protected override List<IRegion> ExecuteGetRegions(bool setRegions = true)
		{
			// Without a chart, a note or an anchor point, the note has no regions.
			if (Object.ReferenceEquals(null, Chart) ||	Object.ReferenceEquals(null, _note) || Object.ReferenceEquals(null, _note.Point))
			{
				return ClearRegions();
			}

            // Clamped to at least 1, so below zoom 1 the box size used for alignment is not
            // enlarged. Bounds below use the raw zoom.
            float zoom = (float)Math.Max(1, Chart.Zoom);

            if (!Object.ReferenceEquals(null, _image))
            {
                // Keeps the aspect ratio: 128x32 gives scale 0.5 and 64x16. Small images grow:
                // 32x32 gives scale 2 and 64x64.
                float scale = Math.Min(64f / _image.Size.Width, 64f / _image.Size.Height);
                _imageSize = new SizeF(_image.Size.Width * scale, _image.Size.Height * scale);
            }

            Size headerSize = Size.Empty;
            if (!Object.ReferenceEquals(null, _image))
            {
                // The image replaces the header text; its size is rounded up and gets no padding.
                headerSize = Size.Ceiling(_imageSize);
            }
            else if(!String.IsNullOrEmpty(_note.CurrentHeader))
            {
                _drawHeaderFont = OpenGLChart.GetQFont(Style.HeaderFont.Font);

                if (!Object.ReferenceEquals(null, _drawHeaderFont))
                {
                    // Pixel size of the text plus padding; for example, 40x12 text becomes 50x18.
                    headerSize = OpenGLPainter.MeasureString(_drawHeaderFont, Utils.RP(_note.CurrentHeader));

                    headerSize = new Size(
                        headerSize.Width + _padding.Left + _padding.Right,
                        headerSize.Height + _padding.Top + _padding.Bottom);
                }
            }

            Size contentSize = Size.Empty;
            if(!String.IsNullOrEmpty(_note.CurrentContent))
            {
                _drawContentFont = OpenGLChart.GetQFont(Style.ContentFont.Font);

                if (!Object.ReferenceEquals(null, _drawContentFont))
                {
                    contentSize = OpenGLPainter.MeasureString(_drawContentFont, Utils.RP(_note.CurrentContent));

                    contentSize = new Size(
                        contentSize.Width + _padding.Left + _padding.Right,
                        contentSize.Height + _padding.Top + _padding.Bottom);
                }
            }

			// The header is stacked over the content. Example: header 50x18 and content 80x20 give
			// a box of 80x38.
			float width = Math.Max(headerSize.Width, contentSize.Width);
			float height = headerSize.Height + contentSize.Height;

			SizeF layoutSize = new SizeF(width, height);
			// In chart units at the clamped zoom; used only for alignment.
			layoutSize = new SizeF(layoutSize.Width / zoom, 
								   layoutSize.Height / zoom);

			PointF layoutPosition = PointF.Empty;
            if (Object.ReferenceEquals(null, _note.Shift))
            {
                layoutPosition = Chart.Convert(ChartUnit.Chart100, _note.Point, AxisX, AxisY).GetPointF();
            }
            else
            {
                // A shift in any unit other than ZoomedChart is an absolute position; a ZoomedChart
                // shift is an offset added to the anchor point after converting it with the
                // current zoom.
                if (_note.Shift.Unit != ChartUnit.ZoomedChart)
                {
                    layoutPosition = Chart.Convert(ChartUnit.Chart100, _note.Shift, AxisX, AxisY).GetPointF();
                }
                else
                {
                    layoutPosition = Chart.Convert(ChartUnit.Chart100, _note.Point, AxisX, AxisY).GetPointF();
                    // Converts the stored zoomed offset with the current zoom before adding it to
                    // the anchor.
                    PointF shiftInScreenPixel = Chart.Convert(ChartUnit.Chart100,
                        new ChartPoint(ChartUnit.ZoomedChart, _note.Shift.X, _note.Shift.Y, 
                            Chart.Zoom, 0, 0),
                        AxisX, AxisY).GetPointF();

                    layoutPosition.X += shiftInScreenPixel.X;
                    layoutPosition.Y += shiftInScreenPixel.Y;
                }
            }
			layoutPosition = ApplyContentAlignmentToPoint(_alignment, layoutSize, layoutPosition);

			// Stores pixel sizes at a chart-unit position; paint does the division.
			_headerRec = new RectangleF(layoutPosition, headerSize);
			_contentRec = new RectangleF(layoutPosition, contentSize);
			_layout = new RectangleF(layoutPosition.X, layoutPosition.Y, width, height);

            // The box in chart units at the current zoom; it becomes Bounds and the hit region.
            RectangleF visibleItemRec = new RectangleF(_layout.X, _layout.Y,
									_layout.Width / (float)Chart.Zoom,
									_layout.Height / (float)Chart.Zoom);
            Bounds = visibleItemRec;

			// Line
			if (!Object.ReferenceEquals(null, _line) && _line.Visible && _showLine)
			{
				_line.BeginUpdate();
				// The line starts at the anchor and aims at the box centre.
				ChartPoint lineLocation = Chart.Convert(ChartUnit.Chart100, _note.Point, AxisX, AxisY);
				_line.SetPoint1(lineLocation, false);

                BaseCommonLibrary.Bounds visibleItemBounds = BaseCommonLibrary.Bounds.FromRectangleF(visibleItemRec);
                PointD visibleItemCenterPoint = visibleItemBounds.GetCenterPoint();
                List<PointD> points = Segment.GetInteresectionPoint(
                    visibleItemBounds, 
                    lineLocation.X, lineLocation.Y, visibleItemCenterPoint.X, visibleItemCenterPoint.Y);
                // Exactly one border crossing sets the end point there. No crossing, as when the
                // anchor lies inside the box, hides the line. Any other count leaves the line
                // unchanged.
                if (points.Count == 1)
                {
                    _line.SetPoint2(new ChartPoint(
                        ChartUnit.Chart100, points[0].X, points[0].Y), false);
                    _line.SetVisible(true);
                }
                else if (points.Count == 0)
                {
                    _line.SetVisible(false);
                }

				_line.EndUpdate(true);
			}


			// Region tolerance from the border width: a 3-pixel pen gives 2.
			float regionWidth = (Style.BorderPen.Width + 1) / 2f;
            IRegion mainRegion = new RectangleRegion(visibleItemRec, regionWidth);


            // With setRegions false, the region is returned without being stored.
            return setRegions ? SetRegions(mainRegion) : new List<IRegion> { mainRegion };
		}
		protected override void ExecuteOpenGLPaint(Visualizer prev = null, Visualizer next = null)
		{
			if (Object.ReferenceEquals(null, Chart) || Object.ReferenceEquals(null, _note))
				return;

            // If either font was missing before, the cached sizes were measured without it, so
            // regions are rebuilt once the fonts are fetched.
            bool getRegions = false;
            if(Object.ReferenceEquals(null, _drawHeaderFont) || Object.ReferenceEquals(null, _drawContentFont))
                getRegions = true;

            _drawHeaderFont = OpenGLChart.GetQFont(Style.HeaderFont.Font);
            _drawContentFont = OpenGLChart.GetQFont(Style.ContentFont.Font);

            if (getRegions && 
                !(Object.ReferenceEquals(null, Object.ReferenceEquals(null, _drawHeaderFont)) &&
                Object.ReferenceEquals(null, Object.ReferenceEquals(null, _drawContentFont))))
            {
                ExecuteGetRegions();
            }

            float zoom = (float)Chart.Zoom;

			// Converts pixel sizes back to chart units; the header uses the full box width so its
			// fill spans the box.
			RectangleF layoutRec = new RectangleF(_layout.X, _layout.Y,
									   _layout.Width / zoom,
									   _layout.Height / zoom);
			RectangleF headerRec = new RectangleF(_headerRec.X, _headerRec.Y,
										_layout.Width / zoom,
										_headerRec.Height / zoom);
            
            // While dragging, only the border outline is drawn, except for flight notes.
            if (DragMode && _note.Type != NoteType.Flight)
            {
                Pen pen = Style.BorderPen.CreatePen();
                if (pen.Color == Color.Transparent)
                {
                    pen = new Pen(Color.Black, pen.Width);
                }

                OpenGLPainter.DrawRectangle(layoutRec, Style.BorderPen);
                
                return;
            }

            // The content sits right under the header, as wide as the box.
            RectangleF contentRec = new RectangleF(headerRec.X, headerRec.Y + headerRec.Height,
										 _layout.Width / zoom,
										 _contentRec.Height / zoom); 

			if (!headerRec.IsEmpty)
			{
                // A collapsed note with an image shows only the image, with no fills and no
                // border.
                if (Object.ReferenceEquals(null, _image) || !_note.IsCollapse)
                {
                    OpenGLPainter.FillRectangle(headerRec, Style.HeaderFillBrush.Color);
                }
			}

			if (!contentRec.IsEmpty)
			{
                if (Object.ReferenceEquals(null, _image) || !_note.IsCollapse)
                {
                    OpenGLPainter.FillRectangle(contentRec, Style.ContentFillBrush.Color);
                }
			}

			if (!layoutRec.IsEmpty)
			{
                if (Object.ReferenceEquals(null, _image) || !_note.IsCollapse)
                {
                    OpenGLPainter.DrawRectangle(layoutRec, Style.BorderPen);
                }
			}

            // popMatrix records that header text pushed a scaled matrix and pushMatrix that
            // content text was drawn. The content pushes only if the header did not, so the single
            // PopMatrix below balances one push.
            bool popMatrix = false;
            bool pushMatrix = false;
            if (!headerRec.IsEmpty)
            {
                if (!Object.ReferenceEquals(null, _image))
                {
                    // The texture is created on first paint and reused afterwards; it is
                    // rebuilt when _image changes.
                    if (!_imageTexture.HasValue || !Object.ReferenceEquals(_imageTextureSource, _image))
                    {
                        if (_imageTexture.HasValue)
                            GL.DeleteTexture(_imageTexture.Value);
                        _imageTexture = OpenGLPainter.CreateTexture(_image, false);
                        _imageTextureSource = _image;
                    }

                    RectangleF imageRec = new RectangleF(headerRec.Location.X, headerRec.Location.Y,
                        _imageSize.Width / zoom, _imageSize.Height / zoom);

                    OpenGLPainter.DrawImage(imageRec, _imageTexture.Value);
                }
                else if (!Object.ReferenceEquals(null, _drawHeaderFont))
                {
                    popMatrix = true;
                    _drawHeaderFont.Options.Colour = new Color4(Style.HeaderForeground.Color);

                    try
                    {
                        GL.PushMatrix();
                        // Scaling by 1/zoom lets text be drawn in pixel units; positions are
                        // multiplied back by zoom. Example: X 10 at zoom 2 gives 20 plus 5
                        // padding, drawn at 12.5 chart units.
                        GL.Scale(1d / Chart.Zoom, 1d / Chart.Zoom, 1d);
                    }
                    catch { }

                    OpenGLPainter.DrawString(Utils.RP(_note.CurrentHeader), _drawHeaderFont, new Vector2(
                      (int)(headerRec.X * zoom) + _padding.Left,
                      (int)(headerRec.Y * zoom) + _padding.Top));
                }
            }
			
			if (!contentRec.IsEmpty && !Object.ReferenceEquals(null, _drawContentFont))
			{
                pushMatrix = true;
				_drawContentFont.Options.Colour = new Color4(Style.ContentForeground.Color);

                if (!popMatrix)
                {
                    try
                    {
                        GL.PushMatrix();
                        GL.Scale(1d / Chart.Zoom, 1d / Chart.Zoom, 1d);
                    }
                    catch { }
                }

				OpenGLPainter.DrawString(Utils.RP(_note.CurrentContent), _drawContentFont, new Vector2(
									(int)(contentRec.X * zoom) + _padding.Left,
									(int)(contentRec.Y * zoom) + _padding.Top));
			}

			// Pops the one matrix pushed for header or content text, if any.
			if(popMatrix || pushMatrix)
            {
                try
                {
                    GL.PopMatrix();
                }
                catch { }
			}
		}
	}
}

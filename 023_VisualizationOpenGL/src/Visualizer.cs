/*
 * Builds the styles and visualizers that draw notes, azimuth rays and measurement vectors on an
 * OpenGL map chart. NoteStyle and PelengatorStyle hold pens, fonts, brushes and caption settings,
 * report changes by property name and can return copies of their parts. PelengatorVisualizer turns
 * a Pelengator's location and azimuth into a line, clipped to the visible area and the control
 * area, with a caption child that shows the azimuth, its reciprocal and frequencies.
 * VectorVisualizer joins two draggable end markers with a line and labels it with the magnetic
 * azimuth and distance. In both visualizers UpdateChilds creates the child visualizers on its
 * first call and repositions them on every call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using BaseCommonLibrary;
using Chart.OpenGL;
using static BaseCommonLibrary.Utils;
using OpenTK.Graphics;

using static Visualization.OpenGL.MapChartStyle;

namespace Visualization.OpenGL
{
	#region NoteStyle

	/// <summary>
	/// Стиль примечания.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(ExpandConverter))]
	public class NoteStyle : Chart.OpenGL.BaseStyle
	{
	  /// <summary>
	  /// Defaults used when the constructor gets null for a part: transparent border and fills,
	  /// black text, and Courier New 9.75 pt fonts, bold for the header and regular for the
	  /// content.
	  /// </summary>
	  private PenInfo _borderPen = new PenInfo(Color.Transparent);
    private FontInfo _headerFont = new FontInfo(new Font(new FontFamily("Courier New"), (float)9.75, FontStyle.Bold));
    private FontInfo _contentFont = new FontInfo(new Font(new FontFamily("Courier New"), (float)9.75, FontStyle.Regular));
    private BrushInfo _headerForeground = new BrushInfo(Color.Black);
    private BrushInfo _contentForeground = new BrushInfo(Color.Black);
    private BrushInfo _headerFillBrush = new BrushInfo(Color.Transparent);
    private BrushInfo _contentFillBrush = new BrushInfo(Color.Transparent);
    private LineStyle _lineStyle = new LineStyle();

		/// <summary>
		/// Конструктор.
		/// Вызывается при десериализации.
		/// </summary>
    public NoteStyle(int zIndex = 0,
      PenInfo borderPen = null,
      FontInfo headerFont = null,
      BrushInfo headerForeground = null,
      BrushInfo headerFillBrush = null,
      FontInfo contentFont = null,
      BrushInfo contentForeground = null,
      BrushInfo contentFillBrush = null,
      LineStyle lineStyle = null,
			double minZoom = 0,
			double maxZoom = Double.MaxValue)
			: base(zIndex, minZoom, maxZoom)
		{
			// Each null argument keeps the field default, so the constructor never stores null.
			// Only the property setters can put null into a field.
			if (!object.ReferenceEquals(null, borderPen))
        this._borderPen = borderPen;

			if (!object.ReferenceEquals(null, headerFont))
        this._headerFont = headerFont;

			if (!object.ReferenceEquals(null, headerForeground))
        this._headerForeground = headerForeground;

			if (!object.ReferenceEquals(null, headerFillBrush))
        this._headerFillBrush = headerFillBrush;

			if (!object.ReferenceEquals(null, contentFont))
        this._contentFont = contentFont;

			if (!object.ReferenceEquals(null, contentForeground))
        this._contentForeground = contentForeground;

			if (!object.ReferenceEquals(null, contentFillBrush))
        this._contentFillBrush = contentFillBrush;

			if (!object.ReferenceEquals(null, lineStyle))
        this._lineStyle = lineStyle;
		}

    /// <summary>
    /// Конструктор-копир.
    /// </summary>
    /// <param name="other">Объект, копия которого создаётся.</param>
    public NoteStyle(NoteStyle other)
      : this(other.ZIndex, other.BorderPen.Clone(), other.HeaderFont.Clone(), other.HeaderForeground.Clone(), other.HeaderFillBrush.Clone(),
        other.ContentFont.Clone(), other.ContentForeground.Clone(), other.ContentFillBrush.Clone(), other.LineStyle.Clone(), other.MinZoom, other.MaxZoom)
    {
    }

    /// <summary>
		/// Параметры пера, которым рисуется рамка формуляра.
		/// </summary>
		[Category("Стиль")]
    [SDisplayName("Рамка")]
		[Description("Параметры пера, которым рисуется рамка формуляра.")]
    public PenInfo BorderPen
		{
      // Getter hands out the stored instance, so changes made to it change this style without
      // raising PropertyChanged.
      get { return this._borderPen; }
			set
			{
        // Compares by reference. Assigning the same instance raises no event, while an equal but
        // distinct instance is stored and raises "BorderPen".
        if (object.ReferenceEquals(this._borderPen, value))
					return;
        this._borderPen = value;
				this.RaisePropertyChangedEvent("BorderPen");
			}
		}

		/// <summary>
		/// Шрифт заголовка формуляра.
		/// </summary>
		[Category("Стиль")]
		[Description("Шрифт заголовка формуляра.")]
    [SDisplayName("Шрифт заголовка")]
    public FontInfo HeaderFont
		{
      get { return this._headerFont; }
			set
			{
        // Same reference check as BorderPen: a new event only for a different instance.
        if (object.ReferenceEquals(this._headerFont, value))
					return;
        this._headerFont = value;
				this.RaisePropertyChangedEvent("HeaderFont");
			}
		}

		/// <summary>
		/// Цвет заголовка формуляра.
		/// </summary>
		[Category("Стиль")]
    [SDisplayName("Цвет заголовка")]
		[Description("Цвет заголовка формуляра.")]
    public BrushInfo HeaderForeground
		{
      get { return this._headerForeground; }
			set
			{
        // Reference check stops a repeated assignment of the same brush from raising an event.
        if (object.ReferenceEquals(this._headerForeground, value))
					return;
        this._headerForeground = value;
				this.RaisePropertyChangedEvent("HeaderForeground");
			}
		}

		/// <summary>
		/// Фон заголовка формуляра.
		/// </summary>
		[Category("Стиль")]
		[Description("Фон заголовка формуляра.")]
    [SDisplayName("Фон заголовка")]
    public BrushInfo HeaderFillBrush
		{
      get { return this._headerFillBrush; }
			set
			{
        // An event is raised only when a different instance is assigned.
        if (object.ReferenceEquals(this._headerFillBrush, value))
					return;
        this._headerFillBrush = value;
				this.RaisePropertyChangedEvent("HeaderFillBrush");
			}
		}

    /// <summary>
    /// Шрифт содержания формуляра.
    /// </summary>
    [Category("Стиль")]
    [Description("Шрифт содержания формуляра.")]
    [SDisplayName("Шрифт содержания")]
    public FontInfo ContentFont
    {
      get { return this._contentFont; }
      set
      {
        // Reference check as in the other setters; null is accepted and stored as is.
        if (object.ReferenceEquals(this._contentFont, value))
          return;
        this._contentFont = value;
        this.RaisePropertyChangedEvent("ContentFont");
      }
    }

		/// <summary>
		/// Цвет содержания формуляра.
		/// </summary>
		[Category("Стиль")]
    [SDisplayName("Цвет содержания")]
		[Description("Цвет содержания формуляра.")]
    public BrushInfo ContentForeground
		{
      get { return this._contentForeground; }
			set
			{
        // Raises "ContentForeground" only when a different instance is assigned.
        if (object.ReferenceEquals(this._contentForeground, value))
					return;
        this._contentForeground = value;
				this.RaisePropertyChangedEvent("ContentForeground");
			}
		}

		/// <summary>
		/// Фон содержания формуляра
		/// </summary>
		[Category("Стиль")]
    [SDisplayName("Фон содержания")]
		[Description("Фон содержания формуляра.")]
    public BrushInfo ContentFillBrush
		{
      get { return this._contentFillBrush; }
			set
			{
        // Assigning the instance already stored does nothing.
        if (object.ReferenceEquals(this._contentFillBrush, value))
					return;
        this._contentFillBrush = value;
				this.RaisePropertyChangedEvent("ContentFillBrush");
			}
		}

		/// <summary>
		/// Параметры пера, которым рисуется линия выноски формуляра.
		/// </summary>
		[Category("Стиль")]
    [SDisplayName("Линия выноски")]
		[Description("Параметры пера, которым рисуется линия выноски формуляра.")]
    public Chart.OpenGL.LineStyle LineStyle
    {
      get { return this._lineStyle; }
      set
      {
        // Reference check as in the other setters; the stored LineStyle is later cloned by Clone
        // and GetLineStyle.
        if (object.ReferenceEquals(this._lineStyle, value))
          return;
        this._lineStyle = value;
        this.RaisePropertyChangedEvent("LineStyle");
      }
    }

		/// <summary>
		/// Returns an empty string whatever the style holds.
		/// </summary>
		public override string ToString()
		{
			return "";
		}

		/// <summary>
		/// Созадёт и возвращает клонированный объект.
		/// </summary>
		public NoteStyle Clone()
		{
			// Deep copy: each part is cloned and passed to the main constructor together with
			// ZIndex and the zoom range. Every part must be non-null, because a null part set
			// through a property throws NullReferenceException here.
			return new NoteStyle(this.ZIndex, this.BorderPen.Clone(), this.HeaderFont.Clone(), this.HeaderForeground.Clone(), this.HeaderFillBrush.Clone(),
        this.ContentFont.Clone(), this.ContentForeground.Clone(), this.ContentFillBrush.Clone(), this.LineStyle.Clone(), this.MinZoom, this.MaxZoom);
		}

    /// <summary>
    /// Получить список имён свойств.
    /// </summary>
    public override List<string> GetProperties()
    {
      // The eight names of this class come first in a fixed order, followed by the names the base
      // style reports.
      List<string> result = new List<string>();
      result.Add("BorderPen");
      result.Add("HeaderFont");
      result.Add("HeaderForeground");
      result.Add("HeaderFillBrush");
      result.Add("ContentFont");
      result.Add("ContentForeground");
      result.Add("ContentFillBrush");
      result.Add("LineStyle");
      result.AddRange(base.GetProperties());
      return result;
    }

		/// <summary>
		/// Получить BorderPen.
		/// </summary>
		/// <param name="clone">При True возвращается клон объекта.</param>
    public PenInfo GetBorderPen(bool clone = true)
		{
			// With clone false the stored instance is returned, and changes made to it alter this
			// style directly.
			if (!clone)
        return this._borderPen;
      // A null set through the property comes back as null instead of failing on Clone.
      if (object.ReferenceEquals(null, this._borderPen))
        return null;
      return this._borderPen.Clone();
		}

		/// <summary>
		/// Получить HeaderFont.
		/// </summary>
		/// <param name="clone">При True возвращается клон объекта.</param>
    public FontInfo GetHeaderFont(bool clone = true)
		{
			// Returns the shared instance when clone is false, otherwise a copy or null.
			if (!clone)
        return this._headerFont;
      if (object.ReferenceEquals(null, this._headerFont))
        return null;
      return this._headerFont.Clone();
		}

		/// <summary>
		/// Получить HeaderForeground.
		/// </summary>
		/// <param name="clone">При True возвращается клон объекта.</param>
    public BrushInfo GetHeaderForeground(bool clone = true)
		{
			// Same pattern: clone false shares, clone true copies, and null stays null.
			if (!clone)
        return this._headerForeground;
      if (object.ReferenceEquals(null, this._headerForeground))
        return null;
      return this._headerForeground.Clone();
		}

		/// <summary>
		/// Получить HeaderFillBrush.
		/// </summary>
		/// <param name="clone">При True возвращается клон объекта.</param>
    public BrushInfo GetHeaderFillBrush(bool clone = true)
		{
			// Returns the shared brush when clone is false, otherwise a copy or null.
			if (!clone)
        return this._headerFillBrush;
      if (object.ReferenceEquals(null, this._headerFillBrush))
        return null;
      return this._headerFillBrush.Clone();
		}

    /// <summary>
    /// Получить ContentFont.
    /// </summary>
    /// <param name="clone">При True возвращается клон объекта.</param>
    public FontInfo GetContentFont(bool clone = true)
    {
      // Same pattern as the other getters: shared instance, copy or null.
      if (!clone)
        return this._contentFont;
      if (object.ReferenceEquals(null, this._contentFont))
        return null;
      return this._contentFont.Clone();
    }

		/// <summary>
		/// Получить ContentForeground.
		/// </summary>
		/// <param name="clone">При True возвращается клон объекта.</param>
    public BrushInfo GetContentForeground(bool clone = true)
		{
			// Returns the shared brush when clone is false, otherwise a copy or null.
			if (!clone)
        return this._contentForeground;
      if (object.ReferenceEquals(null, this._contentForeground))
        return null;
      return this._contentForeground.Clone();
		}

		/// <summary>
		/// Получить ContentFillBrush.
		/// </summary>
		/// <param name="clone">При True возвращается клон объекта.</param>
    public BrushInfo GetContentFillBrush(bool clone = true)
		{
			// Same pattern as the other getters: shared instance, copy or null.
			if (!clone)
        return this._contentFillBrush;
      if (object.ReferenceEquals(null, this._contentFillBrush))
        return null;
      return this._contentFillBrush.Clone();
		}

		/// <summary>
		/// Получить LineStyle.
		/// </summary>
		/// <param name="clone">При True возвращается клон объекта.</param>
    public LineStyle GetLineStyle(bool clone = true)
		{
			// Returns the leader-line style itself when clone is false, otherwise a copy or null.
			if (!clone)
        return this._lineStyle;
      if (object.ReferenceEquals(null, this._lineStyle))
        return null;
      return this._lineStyle.Clone();
		}

    /// <summary>
    /// Reports the header font and then the content font. Both fields must be non-null, or reading
    /// .Font throws.
    /// </summary>
    public override List<Font> GetRequiredFonts()
    {
      return new List<Font>(new Font[] { 
        this._headerFont.Font,
        this._contentFont.Font });
    }
	}

	#endregion

	#region DefaultNoteVisualizer

	/// <summary>
	/// Визуализатор формуляра.
	/// </summary>
	public class DefaultNoteVisualizer : NoteVisualizer
	{
		/// <summary>
		/// Конструктор.
		/// </summary>
		public DefaultNoteVisualizer() : base(true) { }
	}

	#endregion

	#region ZoneCaptionNoteVisualizer

	/// <summary>
	/// Визуализатор формуляра для подписей зон.
	/// </summary>
	public class ZoneCaptionNoteVisualizer : NoteVisualizer
	{
		/// <summary>
		/// Конструктор.
		/// </summary>
		public ZoneCaptionNoteVisualizer() : base(false) { }
	}

	#endregion

	#region MeteoNoteVisualizer

	/// <summary>
	/// Визуализатор формуляра для метео данных.
	/// </summary>
	public class MeteoNoteVisualizer : NoteVisualizer
	{
		/// <summary>
		/// Конструктор.
		/// </summary>
		public MeteoNoteVisualizer() : base(true) { }
	}

	#endregion

	#region FlightNoteVisualizer

	/// <summary>
	/// Визуализатор формуляра для БС.
	/// </summary>
	public class FlightNoteVisualizer : NoteVisualizer
	{
    /// <summary>
    /// Конструктор.
    /// </summary>
    public FlightNoteVisualizer() : base(true) { }
	}

	#endregion
	#region PelengatorVisualizer

	/// <summary>
	/// Визуализатор пеленга.
	/// </summary>
	public class PelengatorVisualizer : Chart.OpenGL.LineVisualizer
	{
		/// <summary>
		/// Пеленг, который визуализируется.
		/// </summary>
		private ZENDALOR.Pelengator _pelengator = null;

    /// <summary>
    /// Caption child. It stays null until the first UpdateChilds call creates it and adds it to
    /// Childs.
    /// </summary>
    private Chart.OpenGL.CaptionVisualizer _caption = null;

    /// <summary>
		/// Конструктор.
		/// </summary>
		public PelengatorVisualizer()
		{
			// The second argument of these calls is false, as in the calls below that take a
			// raise-event flag.
			this.SetIsBackground(false, false);
			this.SetZoomIndependent(true, false);

			// Takes the shared pelengator style from MapChart.Another before any Pelengator is
			// set.
			this.SetStyle();
      this.GroupName = "Azimuth";
		}

		/// <summary>
		/// Указывает стиль визуализатора.
		/// </summary>
		public PelengatorStyle Style
		{
			// Cast of the base _style field. It holds a PelengatorStyle as long as styles are set
			// only through SetStyle or this property.
			get { return (PelengatorStyle)this._style; }
			set { base.SetStyle(value, false); }
		}

    /// <summary>
    /// Объект, с которым ассоциирован визуализатор. 
    /// При получении события визуализатор посылает полученные данные визуализируемому объекту.
    /// </summary>
    public override object TargetObject
    {
      // Returns the Pelengator being drawn, or null when none is bound.
      get { return this._pelengator; }
    }

    /// <summary>
    /// Сбросить связь визуализатора с объектом.
    /// </summary>
    public override void ExecuteResetTargetObject()
    {
      // Goes through the property setter, so the old object is unregistered and the style is set
      // again.
      this.Pelengator = null;
    }

		/// <summary>
		/// The order in the setter matters: the old object is unregistered before the field is
		/// replaced, the style is set again, and only then is the new object registered and the
		/// change announced. Assigning the same instance returns at once.
		/// </summary>
		public ZENDALOR.Pelengator Pelengator
		{
			get { return this._pelengator; }
      set
      {
        if (object.ReferenceEquals(this._pelengator, value))
          return;
        this.UnregisterInnerObject(this._pelengator);
        this._pelengator = value;
        this.SetStyle();
        this.RegisterInnerObject(this._pelengator);
        this.RaisePropertyChangedEvent("Pelengator");
      }
		}

    /// <summary>
    /// Подпись к пеленгу.
    /// </summary>
    public Chart.OpenGL.CaptionVisualizer Caption
    {
      get { return this._caption; }
    }

    /// <summary>
    /// Задать пеленг.
    /// </summary>
    /// <param name="pelengator">Пеленг.</param>
    public void SetPelengator(ZENDALOR.Pelengator pelengator, bool raisePropertyChangedEvent = false)
    {
      // BeginUpdate and EndUpdate(false) group the setter's work. The flag then raises
      // "Pelengator" once more, in addition to the event the setter raises itself.
      this.BeginUpdate();
      this.Pelengator = pelengator;
      this.EndUpdate(false);
      if (raisePropertyChangedEvent)
      {
        this.RaisePropertyChangedEvent("Pelengator");
      }
    }

    /// <summary>
    /// Задать стиль визуализатора.
    /// </summary>
    public override void SetStyle(bool raisePropertyChangedEvent = true)
    {
      // Every instance reads its style from MapChart.Another.Pelengator. With the flag set, the
      // assignment goes through the Style property.
      PelengatorStyle style = MapChart.Another.Pelengator;
      if (raisePropertyChangedEvent)
        this.Style = style;
      else
        base.SetStyle(style, false);
    }

		/// <summary>
		/// Computes the ray from the Pelengator's location along its azimuth and stores it as
		/// Point1/Point2 in Chart100 units. Point1 is the origin, and UpdateChilds places the
		/// caption there.
		/// </summary>
		protected override void UpdatePaintData()
		{
			base.UpdatePaintData();

			// With no chart or no Pelengator, only the base update runs and the line keeps its
			// previous points.
			if (object.ReferenceEquals(null, this.Chart) || object.ReferenceEquals(null, this._pelengator))
				return;

      // An azimuth outside 0..360 leaves visibility and geometry unchanged from the last valid
      // update.
      if (this._pelengator.Azimuth < 0.0 || this._pelengator.Azimuth > 360.0)
        return;

      // A bearing in the Dead state is hidden, but its geometry is still recomputed below.
      this.Visible = (this._pelengator.PelengState != ZENDALOR.PelengState.Dead);

      PointF center = new PointF((float)this.Chart.AxisX.ValueToChart(this._pelengator.Location.X), (float)this.Chart.AxisY.ValueToChart(this._pelengator.Location.Y));

      // The ray length is the larger of the two axes' value interval lengths.
      double length = this.Chart == null ? 0 : Math.Max(this.Chart.AxisX.IntervalOfValues.Length, this.Chart.AxisY.IntervalOfValues.Length);
      // Turns the azimuth into a math angle in radians. Azimuth 90 gives (90+270)%360 = 0, so the
      // end is at center.X + length on the same Y. Azimuth 0 gives 270°, cos 0 and sin −1, so the
      // end is at center.Y − length.
      double turn = ((this._pelengator.Azimuth + 270) % 360) / 180.0 * Math.PI;
      double x2 = center.X + length * Math.Cos(turn);
      double y2 = center.Y + length * Math.Sin(turn);

      // Converts the visible area to Chart100 so it shares units with center and the ray end.
      ChartRectangle viewArea = ChartExtensions.Convert(this.Chart, ChartUnit.Chart100, this.Chart.GetViewArea());
      List<PointD> points = RegionService.GetIntersectsPoints(new List<PointF>(new PointF[] { new PointF(center.X, center.Y), new PointF((float)x2, (float)y2) }), new List<PointF>(viewArea.GetPointsF(true)));
      // The end is moved only when the ray crosses the view rectangle exactly once. With no
      // crossing, or with two, the computed end is kept.
      if (points.Count == 1)
      {
        x2 = points[0].X;
        y2 = points[0].Y;
      }

      // If the current map has a control area, the ray is cut at its border, which is converted
      // from values to chart units point by point.
      if (!object.ReferenceEquals(null, ZENDALOR.Map.Current.ControlArea))
      {
        points = RegionService.GetIntersectsPoints(new List<PointF>(new PointF[] { new PointF(center.X, center.Y), new PointF((float)x2, (float)y2) }),
          ZENDALOR.Map.Current.ControlArea.Border.ConvertAll(p => new PointF((float)this.Chart.AxisX.ValueToChart(p.X), (float)this.Chart.AxisY.ValueToChart(p.Y))));
        // The first intersection RegionService returns becomes the end, even if it lists several.
        if (points.Count > 0)
        {
          x2 = points[0].X;
          y2 = points[0].Y;
        }
      }

      // Both ends are set in Chart100 units with no event raised, because false is passed.
      this.SetPoint1Point2(new ChartPoint(ChartUnit.Chart100, center.X, center.Y, 1, 0, 0), new ChartPoint(ChartUnit.Chart100, x2, y2, 1, 0, 0), false);
      
			return;
		}

    /// <summary>
    /// Creates the caption child on the first call. After that it refreshes the caption's text,
    /// position and alignment from the current Pelengator.
    /// </summary>
    protected override void UpdateChilds()
    {
      base.UpdateChilds();

      if (object.ReferenceEquals(null, this._caption))
      {
        // The caption takes the style's CaptionStyle at creation time only; later Style changes do
        // not reach this child through this code.
        this.Childs.Add(this._caption = new CaptionVisualizer()
        {
          AllowDrag = false,
          Style = this.Style.CaptionStyle,
          IsBackground = false,
          AllowRaiseEvents = false,
          Padding = new Padding(0),
          Owner = this,
        });
      }

      // The caption is created even when there is no chart or Pelengator yet. Only the text update
      // is skipped.
      if (object.ReferenceEquals(null, this.Chart) || object.ReferenceEquals(null, this._pelengator))
        return;

      this._caption.BeginUpdate();

      double azimuth = this._pelengator.Azimuth;
      // The optional magnetic declination shifts the displayed azimuth only. The ray geometry and
      // the alignment below use the uncorrected value.
      if (Utils.Settings.UserSettings.CorrectPelengByMagneticDeclination)
          azimuth += Utils.Settings.DefaultMagneticDeclination;
      ZENDALOR.PelengatorInfo info = ZENDALOR.PelengatorInfo.GetPelengatorInfo(this._pelengator.Code);
      // Shows the azimuth and its reciprocal rounded to whole degrees, then the frequencies on a
      // second line. Azimuth 30 gives "30°/210°", and azimuth 350 gives "350°/170°" because
      // (180+350)%360 = 170.
      string text = String.Format("{0}°/{1}°\r\n{2}", azimuth.ToString("0"), ((180 + azimuth) % 360).ToString("0"), info.Frequencies);

      this._caption.Text = text;
      // Anchors the caption at the ray origin.
      this._caption.Point = this.Point1;
      double turn = this._pelengator.Azimuth;
      // The alignment switches by quadrant of the raw azimuth: TopLeft up to 90, BottomLeft up to
      // 180, TopLeft up to 270, BottomLeft up to 360. A value above 360 leaves the previous
      // alignment.
      if (turn <= 90)
        this._caption.Alignment = ContentAlignment.TopLeft;
      else if (turn <= 180)
        this._caption.Alignment = ContentAlignment.BottomLeft;
      else if (turn <= 270)
        this._caption.Alignment = ContentAlignment.TopLeft;
      else if (turn <= 360)
        this._caption.Alignment = ContentAlignment.BottomLeft;

      this._caption.EndUpdate(false);
    }
	}
	#endregion

	#region PelengatorStyle

	/// <summary>
	/// Стиль пеленга.
	/// </summary>
	[Serializable]
  [TypeConverter(typeof(ExpandConverter))]
	public class PelengatorStyle : Chart.OpenGL.LineStyle
	{
    /// <summary>
    /// Default caption style, used when the constructor gets null.
    /// </summary>
    private CaptionStyle _captionStyle = new CaptionStyle();

		/// <summary>
		/// Конструктор.
		/// Вызывается при десериализации.
		/// </summary>
    public PelengatorStyle(int zIndex = 0, PenInfo pen = null, CaptionStyle captionStyle = null, double minZoom = 0, double maxZoom = Double.MaxValue)
			: base(zIndex, pen, minZoom, maxZoom)
		{
      // The pen and zoom range go to the base LineStyle. Only the caption style is kept here.
      if (!object.ReferenceEquals(null, captionStyle))
        this._captionStyle = captionStyle;
		}

    /// <summary>
    /// Стиль подписи.
    /// </summary>
    [Category("Стиль")]
    [SDisplayName("Подпись")]
    [Description("Стиль подписи.")]
    public CaptionStyle CaptionStyle
    {
      get { return this._captionStyle; }
      set
      {
        // Assigning the same instance raises no event; a different one raises "CaptionStyle".
        if (object.ReferenceEquals(this._captionStyle, value))
          return;
        this._captionStyle = value;
        this.RaisePropertyChangedEvent("CaptionStyle");
      }
    }

		/// <summary>
		/// Созадёт и возвращает клонированный объект.
		/// </summary>
		public PelengatorStyle Clone()
		{
      // Copies the pen and caption style, so Pen and CaptionStyle must both be non-null.
      return new PelengatorStyle(this.ZIndex, this.Pen.Clone(), this.CaptionStyle.Clone(), this.MinZoom, this.MaxZoom);
		}

		/// <summary>
		/// Получить список имён свойств.
		/// </summary>
		public override List<string> GetProperties()
		{
			List<string> result = base.GetProperties();
      // Places "CaptionStyle" right after "Pen". If the base list has no "Pen", IndexOf gives −1
      // and the name goes first, at index 0.
      result.Insert(result.IndexOf("Pen") + 1, "CaptionStyle");
			return result;
		}

    /// <summary>
    /// Получить CaptionStyle.
    /// </summary>
    /// <param name="clone">При True возвращается клон объекта.</param>
    public CaptionStyle GetCaptionStyle(bool clone = true)
    {
      // With clone false the stored instance is shared; otherwise a copy or null is returned.
      if (!clone)
        return this._captionStyle;
      if (object.ReferenceEquals(null, this._captionStyle))
        return null;
      return this._captionStyle.Clone();
    }
    /// <summary>
    /// Needs a non-null caption style whose Font is set, or this throws.
    /// </summary>
    public override List<Font> GetRequiredFonts()
    {
      return new List<Font>(new Font[] { 
        this._captionStyle.Font.Font });
    }
  }
	#endregion
	#region VectorVisualizer

	/// <summary>
	/// Визуализатор вектора.
	/// </summary>
	public class VectorVisualizer : Chart.OpenGL.LineVisualizer
	{
    /// <summary>
    /// Точка начала вектора.
    /// </summary>
    private Chart.OpenGL.PointVisualizer _pointVisualizer = null;

    /// <summary>
    /// Подпись вектора.
    /// </summary>
    private Chart.OpenGL.CaptionVisualizer _captionVisualizer = null;

    /// <summary>
    /// Стрелка.
    /// </summary>
    private Chart.OpenGL.SmallTriangleVisualizer _arrowVisualizer = null;

		/// <summary>
		/// Конструктор.
		/// </summary>
		public VectorVisualizer()
		{
			// Same setup as PelengatorVisualizer: not background and zoom-independent, then the
			// shared vector style.
			this.SetIsBackground(false, false);
			this.SetZoomIndependent(true, false);
			this.SetStyle();
		}

		/// <summary>
		/// Указывает стиль визуализатора.
		/// </summary>
		public VectorStyle Style
		{
			// Cast of the base _style field to VectorStyle.
			get { return (VectorStyle)this._style; }
			set { base.SetStyle(value, false); }
		}

    /// <summary>
    /// Точка начала вектора.
    /// </summary>
    public Chart.OpenGL.PointVisualizer PointVisualizer
    {
      get { return this._pointVisualizer; }
    }

    /// <summary>
    /// Подпись вектора.
    /// </summary>
    public Chart.OpenGL.CaptionVisualizer CaptionVisualizer
    {
      get { return this._captionVisualizer; }
    }

    /// <summary>
    /// Стрелка.
    /// </summary>
    public Chart.OpenGL.SmallTriangleVisualizer ArrowVisualizer
    {
      get { return this._arrowVisualizer; }
    }

    /// <summary>
    /// Задать стиль визуализатора.
    /// </summary>
    public override void SetStyle(bool raisePropertyChangedEvent = true)
    {
      // Every vector reads its style from MapChart.Another.Vector.
      VectorStyle style = MapChart.Another.Vector;
      if (raisePropertyChangedEvent)
        this.Style = style;
      else
        base.SetStyle(style, false);
    }

		/// <summary>
		/// Keeps the caption, start marker and arrow in line with the line's two ends, and computes
		/// the caption text from the ends' source coordinates.
		/// </summary>
		protected override void UpdateChilds()
		{
      base.UpdateChilds();
      
			// The three children are created together on the first call. The caption field alone
			// serves as the "already created" check.
			if (object.ReferenceEquals(null, this._captionVisualizer))
			{
				this.Childs.Add(this._captionVisualizer = new CaptionVisualizer()
				{
					AllowDrag = false,
          AllowRaiseEvents = false,
          ZoomIndependent = true,
          IsBackground = false,
					Alignment = ContentAlignment.TopCenter,
          Style = this.Style.CaptionStyle,
          Padding = new Padding(0),
					Owner = this,
				});

        // Start marker: a 6×6 draggable point one z-index above the line. It is filled with the
        // pen color as of creation, so later pen changes do not recolor it here.
        this.Childs.Add(this._pointVisualizer = new Chart.OpenGL.PointVisualizer()
        {
          IsBackground = false,
          AllowDrag = true,
          AllowProcessInnerChangedEvents = false,
          Size = new SizeF(6, 6),
          ZoomIndependent = true,
          Style = new PointStyle(this.Style.ZIndex + 1, PenInfo.Empty, new BrushInfo(this.Style.Pen.Color), 0, Double.MaxValue),
          Point = this.Point1,
          Owner = this,
        });

        // Arrowhead: an 8×8 draggable triangle placed at Point2 with the same z-index and fill
        // rule as the start marker.
        this.Childs.Add(this._arrowVisualizer = new SmallTriangleVisualizer()
        {
          AllowDrag = true,
          IsBackground = false,
          AllowProcessInnerChangedEvents = false,
          LocateToCenter = false,
          Size = new SizeF(8, 8),
          ZoomIndependent = true,
          Style = new PointStyle(this.Style.ZIndex + 1, PenInfo.Empty, new BrushInfo(this.Style.Pen.Color), 0, Double.MaxValue),
          Point = this.Point2,
          Owner = this,
        });
        
        // Makes the marker and the arrow the line's First and Second. The line's ends are then
        // read back from these children, so dragging either one moves the vector.
        this.SetFirstSecond(this._pointVisualizer, this._arrowVisualizer);
      }

      // Without a chart, the children exist but are not repositioned.
      if (object.ReferenceEquals(null, this.Chart))
        return;

      // The ends are taken in source units for the geographic measurements and converted to chart
      // units for the on-screen angle.
      PointD firstValue = ChartExtensions.Convert(this.Chart, ChartUnit.Source, this.First.Point, this.AxisX, this.AxisY).GetPointD();
      PointD secondValue = ChartExtensions.Convert(this.Chart, ChartUnit.Source, this.Second.Point, this.AxisX, this.AxisY).GetPointD();

      double x1Value = firstValue.X;
      double y1Value = firstValue.Y;
      double x2Value = secondValue.X;
      double y2Value = secondValue.Y;

      double x1 = this.AxisX.ValueToChart(x1Value);
      double y1 = this.AxisY.ValueToChart(y1Value);
      double x2 = this.AxisX.ValueToChart(x2Value);
      double y2 = this.AxisY.ValueToChart(y2Value);

      ZENDALOR.Coordinate ptFrom = new ZENDALOR.Coordinate(x1Value, y1Value);
      ZENDALOR.Coordinate ptTo = new ZENDALOR.Coordinate(x2Value, y2Value);

      double turnMagnetic = 0;
      // Any exception from the azimuth computation becomes NaN. The caption then shows an empty
      // first line but still shows the distance.
      try
      {
        turnMagnetic = ZENDALOR.Coordinate.ComputeMagneticAzimuth(ptFrom, ptTo);
      }
      catch
      {
        turnMagnetic = Double.NaN;
      }

      // Two lines: the magnetic azimuth, then the great-circle distance in km with two decimals,
      // for example "12.34 км".
      string captionText = String.Format("{0}\r\n{1} км",
        (double.IsNaN(turnMagnetic) ? "" : ZENDALOR.Coordinate.DoubleToDegreeString(turnMagnetic)),
        ZENDALOR.Coordinate.OrthodromicDistanceBetween(ptFrom, ptTo).ToString("0.00"));

      // The caption is offset 5 units sideways. The sign follows the angle below, and the vertical
      // offset stays 0 in every branch.
      double captionShiftX = 5;
      double captionShiftY = 0;

      // The screen angle from start to end, in chart units. It drives the caption side, the
      // caption rotation and the arrow rotation.
      double captionTurn = Visualizer.GetTurn(x1, y1, x2, y2);
      ContentAlignment alignment = ContentAlignment.TopCenter;
      // Below 90 or from 180 up to 270, the caption goes right with TopLeft. From 90 to 180 or
      // from 270 to 360 it goes left with TopRight. An angle outside 0..360 keeps TopCenter and
      // +5.
      if (captionTurn < 90)
      {
        captionShiftX *= 1;
        captionShiftY *= 1;
        alignment = ContentAlignment.TopLeft;
      }
      else if (captionTurn < 180)
      {
        captionShiftX *= -1;
        captionShiftY *= 1;
        alignment = ContentAlignment.TopRight;
      }
      else if (captionTurn < 270)
      {
        captionShiftX *= 1;
        captionShiftY *= 1;
        alignment = ContentAlignment.TopLeft;
      }
      else if (captionTurn < 360)
      {
        captionShiftX *= -1;
        captionShiftY *= 1;
        alignment = ContentAlignment.TopRight;
      }

      // Sets the marker's point to its own converted position, with no event raised.
      this._pointVisualizer.SetPoint(new ChartPoint(ChartUnit.Source, x1Value, y1Value, 1, 0, 0), false); 
      
      this._captionVisualizer.SetText(captionText);
      // The caption sits at the midpoint of the two ends in source units. The shift is given in
      // Independent units.
      this._captionVisualizer.SetPoint(new ChartPoint(ChartUnit.Source, (x1Value + x2Value) / 2, (y1Value + y2Value) / 2, 1, 0, 0), false);
      this._captionVisualizer.SetShift(new ChartPoint(ChartUnit.Independent, captionShiftX, captionShiftY, 1, 0, 0), false);
      // Rotates the caption a quarter turn against the line. An angle of 30 gives −90 + 30 = −60,
      // and 200 gives 90 + 200 = 290.
      this._captionVisualizer.SetTurn(((captionTurn >= 0 && captionTurn <= 180) ? -90 : 90) + captionTurn);
      this._captionVisualizer.SetAlignment(alignment);

      // The arrow is placed at the end point and turned to the line's angle so it points from
      // start to end.
      this._arrowVisualizer.SetPoint(new ChartPoint(ChartUnit.Source, x2Value, y2Value, 1, 0, 0), false); 

      this._arrowVisualizer.SetTurn(captionTurn);
		}
	}

	#endregion
}

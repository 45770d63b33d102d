using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using OpenTK;
using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;
using QuickFont;
using BaseCommonLibrary;
using System.Windows.Forms;

namespace Chart.OpenGL
{
    /// <summary>
    /// Поясняющая текстовая надпись на графике.
    /// </summary>
    public class CaptionVisualizer : Visualizer
    {
        #region Поля

        /// <summary>
        /// Anchor point in any chart unit; it is converted to ChartUnit.Chart100 before layout, and a
        /// null value clears the regions.
        /// </summary>
        private ChartPoint _point;
        /// <summary>
        /// Offset from the anchor; Move always rewrites it in ChartUnit.Independent (screen pixels), accumulating the
        /// previous offset.
        /// </summary>
        private ChartPoint _shift;
        private double _turn;
        private Padding _padding = new Padding(3, 3, 3, 3);
        private string _text = "";
        private ContentAlignment _alignment = ContentAlignment.TopLeft;
        /// <summary>
        /// Cached by ExecuteGetRegions and refreshed on every paint; a null value on paint forces
        /// regions to be recomputed.
        /// </summary>
        private QFont _drawFont;
        /// <summary>
        /// Frame in screen pixels (anchor times zoom), drawn after the paint undoes the chart zoom
        /// with GL.Scale.
        /// </summary>
        private RectangleF _layout = new RectangleF(0, 0, 0, 0);

        #endregion Поля
        #region Конструктор

        /// <summary>
        /// Конструктор.
        /// </summary>
        public CaptionVisualizer()
        {
            // Указываемый в неё текст никак не влияет на определение её границ, поэтому перетаскивание
            // не разрешено.
            SetAllowDrag(false, false);
            // Сама надпись представляет собой обычный прямоугольник с рамкой, поэтому она должна быть
            // помещена в массив обычных прямоугольников.
            SetIsBackground(true, false);
            // По умолчанию надпись располагается на границе графика, пересекает её и уходит за пределы
            // границ, поэтому ZoomIndependent == true.
            SetZoomIndependent(true, false);
        }

        #endregion Конструктор

        #region Свойства

        /// <summary>
        /// Стиль отображения надписи.
        /// </summary>
        public CaptionStyle Style
        {
            // The cast throws if a style of another type was stored through the base class.
            get { return (CaptionStyle)_style; }
            set { SetStyle(value, false); }
        }
        /// <summary>
        /// Признак того, что необходимо определять заново границы объекта визуализации, когда масштаб изменился.
        /// </summary>
        public override bool NeedUpdateRegionOnZoomChanged
        {
            // Regions depend on the zoom because the size is in pixels, so they must be rebuilt on
            // every zoom change.
            get { return true; }
        }
        /// <summary>
        /// Признак независимости позиции надписи и ее размеров от границ графика (масштабирования).
        /// </summary>
        public override bool ZoomIndependent
        {
            get { return base.ZoomIndependent; }
            set
            {
                // The layout always divides the pixel size by the zoom, so the zoom-dependent mode
                // cannot be honoured.
                if (value == false)
                {
                    throw new Exception("CaptionVisualizer не поддерживает значение ZoomIndependent = false");
                }
                base.ZoomIndependent = value;
            }
        }
        /// <summary>
        /// Текст надписи.
        /// </summary>
        public string Text
        {
            get { return _text; }
            set
            {
                if (_text != value)
                {
                    _text = value;
                    RaisePropertyChangedEvent("Text");
                }
            }
        }
        /// <summary>
        /// Точка на графике, к которой "привязана" надпись.
        /// </summary>
        public ChartPoint Point
        {
            get { return _point; }
            set
            {
                // Raises the event even when the value is unchanged, unlike Text and Alignment.
                _point = value;
                RaisePropertyChangedEvent("Point");
            }
        }
        /// <summary>
        /// Сдвиг надписи относительно указанной точки.
        /// </summary>
        public ChartPoint Shift
        {
            get { return _shift; }
            set
            {
                _shift = value;
                RaisePropertyChangedEvent("Shift");
            }
        }
        /// <summary>
        /// Толщина отступов от рамки до текста.
        /// </summary>
        public Padding Padding
        {
            get { return _padding; }
            set
            {
                _padding = value;
                RaisePropertyChangedEvent("Padding");
            }
        }
        /// <summary>
        /// Расположение надписи относительно "привязки".
        /// </summary>
        public ContentAlignment Alignment
        {
            get { return _alignment; }
            set
            {
                if (_alignment != value)
                {
                    _alignment = value;
                    RaisePropertyChangedEvent("Alignment");
                }
            }
        }
        /// <summary>
        /// Угол поворота элемента.
        /// </summary>
        public double Turn
        {
            get { return _turn; }
            set
            {
                // Equals is used instead of == so that setting NaN again does not raise a change.
                if (_turn.Equals(value) == false)
                {
                    _turn = value;
                    RaisePropertyChangedEvent("Turn");
                }
            }
        }

        #endregion Свойства
        #region Методы public

        /// <summary>
        /// Установить значение свойства без генерации события RaisePropertyChangedEvent.
        /// </summary>
        public void SetPoint(ChartPoint point, bool raisePropertyChangedEvent = false)
        {
            // Regions are not recomputed here; the caller must trigger an update if the caption is
            // already shown.
            _point = point;
            if (raisePropertyChangedEvent == true)
            {
                RaisePropertyChangedEvent("Point");
            }
        }
        /// <summary>
        /// Установить значение свойства без генерации события RaisePropertyChangedEvent.
        /// </summary>
        public void SetShift(ChartPoint shift, bool raisePropertyChangedEvent = false)
        {
            _shift = shift;
            if (raisePropertyChangedEvent == true)
            {
                RaisePropertyChangedEvent("Shift");
            }
        }
        /// <summary>
        /// Установить значение свойства без генерации события RaisePropertyChangedEvent.
        /// </summary>
        public void SetPadding(Padding padding, bool raisePropertyChangedEvent = false)
        {
            _padding = padding;
            if (raisePropertyChangedEvent == true)
            {
                RaisePropertyChangedEvent("Padding");
            }
        }
        /// <summary>
        /// Установить значение свойства без генерации события RaisePropertyChangedEvent.
        /// </summary>
        public void SetText(string text, bool raisePropertyChangedEvent = false)
        {
            _text = text;
            if (raisePropertyChangedEvent == true)
            {
                RaisePropertyChangedEvent("Text");
            }
        }
        /// <summary>
        /// Установить значение свойства без генерации события RaisePropertyChangedEvent.
        /// </summary>
        public void SetAlignment(ContentAlignment alignment, bool raisePropertyChangedEvent = false)
        {
            _alignment = alignment;
            if (raisePropertyChangedEvent == true)
            {
                RaisePropertyChangedEvent("Alignment");
            }
        }
        /// <summary>
        /// Установить значение свойства без генерации события RaisePropertyChangedEvent.
        /// </summary>
        public void SetTurn(double turn, bool raisePropertyChangedEvent = false)
        {
            _turn = turn;
            if (raisePropertyChangedEvent == true)
            {
                RaisePropertyChangedEvent("Turn");
            }
        }
        /// <summary>
        /// Описание объекта.
        /// </summary>
        public override string ToString()
        {
            return string.Format("\"{0}\"", _text);
        }
        /// <summary>
        /// Сдвинуть визуализатор.
        /// </summary>
        /// <param name="dxOnChart">Сдвиг по оси X в логических координатах области</param>
        /// <param name="dyOnChart">Сдвиг по оси Y в логических координатах области</param>
        public override void Move(double dxOnChart, double dyOnChart)
        {
            // Without a chart there is no zoom to convert by, so the move is ignored.
            if (object.ReferenceEquals(null, Chart))
            {
                return;
            }
            // Reappending is switched off while Shift changes and switched back on after
            // EndUpdate, so the update does not reappend the caption mid-move.
            SetRequiredReappend(false, false);
            BeginUpdate();
            // The logical delta becomes chart units by the zoom: dx 10 at zoom 2 adds 20 to the
            // shift.
            double dChartX = dxOnChart * Chart.Zoom;
            double dChartY = dyOnChart * Chart.Zoom;
            if (object.ReferenceEquals(null, _shift) == false)
            {
                dChartX += _shift.X;
                dChartY += _shift.Y;
            }
            // Setting through the property raises Shift changed inside the update bracket.
            Shift = new ChartPoint(ChartUnit.Independent, dChartX, dChartY);
            EndUpdate(true);
            SetRequiredReappend(true, false);
            RaiseMovedEvent();
        }

        #endregion Методы public
        #region Методы protected

        /// <summary>
        /// Фактический расчет и возврат регионов. Если возвращаемый список регионов
        /// необходимо запомнить в переменной, то должен быть вызван метод SetRegions.
        /// </summary>
        /// <param name="setRegions">Установить "регионы" в качестве текущих регионов,
        /// принадлежащих объекту визуализации?</param>
        protected override List<IRegion> ExecuteGetRegions(bool setRegions = true)
        {
            // Without an anchor there is nothing to place, so the caption keeps no regions.
            if (object.ReferenceEquals(null, Chart) || object.ReferenceEquals(null, _point))
            {
                return ClearRegions();
            }

            // Прямоугольник, в котором располагается надпись.
            RectangleF rectangle;
            // Координаты левого верхнего угла надписи.
            PointF point;
            // Текущий масштаб (требуется, т.к. есть свойство ZoomIndependent, указывающее независимость
            // от масштабирования).
            float z = (float)Chart.Zoom;

            // Размер текста (относительно текущего масштаба).
            Size textSize = Size.Empty;
            // An empty text or a missing font leaves the text size zero, so the caption is only as
            // large as its padding.
            if (string.IsNullOrEmpty(_text) == false)
            {
                _drawFont = OpenGLChart.GetQFont(Style.Font.Font);
                if (object.ReferenceEquals(null, _drawFont) == false)
                {
                    textSize = OpenGLPainter.MeasureString(_drawFont, Utils.RP(_text));
                }
            }
            // Размер всей надписи.
            Size size = new Size(textSize.Width + _padding.Left + _padding.Right, textSize.Height + _padding.Top + _padding.Bottom);
            // Относительный размер всей надписи.
            SizeF relsize = size;
            if (ZoomIndependent == true)
            {
                // Pixel size divided by the zoom gives chart units: 46x18 at zoom 2 covers 23x9,
                // so the caption keeps its screen size.
                relsize = new SizeF(relsize.Width / z, relsize.Height / z);
            }
            // Положение относительно указанной точки.
            point = Chart.Convert(ChartUnit.Chart100, _point, AxisX, AxisY).GetPointF();
            // Смещение.
            point = Visualizer.ApplyShiftToPoint(_shift, point, Chart);
            // Выравнивание.
            point = Visualizer.ApplyContentAlignmentToPoint(_alignment, relsize, point);
            // Со сдвигом и выравниванием прямоугольник с текстом.
            _layout = new RectangleF(point.X * z, point.Y * z, size.Width, size.Height);

            // Обновляем границы уже с учетом свойства ZoomIndependent. Эти границы требуются в первую
            // очередь в режиме жесткой привязки к графику, чтобы фиксировать правильное расположение
            // визуализаторов.
            rectangle = new RectangleF(point.X, point.Y, relsize.Width, relsize.Height);

            // А теперь расширяем с учетом рамки границы пера.
            float extend = (Style.BorderPen.Width + 1) / 2.0f;
            extend = extend / z;
            // Если задать extend = 0, то точки пересечения с границей графика будут неопределены.

            // полилайн, служащий описанием прямоугольника надписи.
            PointF[] polylinePoints = Utils.GetPointsFromRectangle(Utils.ExtendRectangleF(rectangle, extend));

            // Теперь поворачиваем, соблюдая выравнивания.
            if (RunSettings.Settings.SupportRotatingCaptionsOnChart == true)
            {
                Matrix matrix = new Matrix();
                matrix.RotateAt((float)_turn, new PointF(point.X, point.Y));
                matrix.TransformPoints(polylinePoints);
            }
            // Вычисляем габариты, покрывающие все полученные точки.
            Bounds = Utils.GetBounds(polylinePoints);
            // ЗДЕСЬ ЗВОНИМ SETREGIONS!
            PolylineRegion nr = new PolylineRegion(polylinePoints, true);
            if (setRegions == true)
            {
                return SetRegions(nr);
            }
            // Without setRegions the region is only returned and the stored regions stay as they
            // were.
            return new List<IRegion>(new PolylineRegion[] { nr });
        }
        /// <summary>
        /// Выполнить отрисовку графического объекта с использованием OpenGL.
        /// </summary>
        /// <param name="prev">Ранее вычислявшийся объект визуализации</param>
        /// <param name="next">Последующий вычисляемый объект визуализации</param>
        protected override void ExecuteOpenGLPaint(Visualizer prev = null, Visualizer next = null)
        {
            if (object.Equals(null, Chart))
            {
                return;
            }
            bool needReset = false;
            // A null font means the layout was measured without text, so it must be measured again
            // now that a font may exist.
            if (object.ReferenceEquals(null, _drawFont))
            {
                needReset = true;
            }
            _drawFont = OpenGLChart.GetQFont(Style.Font.Font);
            if (needReset == true)
            {
                ExecuteGetRegions(true);
            }
            // Each GL step has its own try so that PopMatrix still runs if drawing fails, keeping
            // the matrix stack balanced.
            try
            {
                // Запоминаем текущую матрицу и компенсируем масштаб графика, т.к. размеры надписи
                // заданы в точках экрана.
                GL.PushMatrix();
                // Cancels the chart zoom so that the pixel-sized _layout is drawn at its own size.
                GL.Scale(1d / Chart.Zoom, 1d / Chart.Zoom, 1d);
                // Поворот относительно точки привязки, как и у регионов.
                if (RunSettings.Settings.SupportRotatingCaptionsOnChart == true)
                {
                    GL.Translate(_layout.X, _layout.Y, 0f);
                    GL.Rotate(_turn, 0.0, 0.0, 1.0);
                    GL.Translate(-_layout.X, -_layout.Y, 0f);
                }
            }
            catch
            {
            }
            try
            {
                // Прямоугольник надписи, относительно которого производится отрисовка.
                RectangleF rectangle = _layout;
                OpenGLPainter.FillRectangle(rectangle, Style.FillBrush.Color);
                OpenGLPainter.DrawRectangle(rectangle, Style.BorderPen);
                if (object.ReferenceEquals(null, _drawFont) == false)
                {
                    _drawFont.Options.Colour = new Color4(Style.Foreground.Color);
                    // Text coordinates are truncated to whole pixels before the padding is added.
                    OpenGLPainter.DrawString(Utils.RP(_text), _drawFont,
                        new OpenTK.Vector2((int)rectangle.Left + _padding.Left, (int)rectangle.Top + _padding.Top));
                }
            }
            catch
            {
            }
            try
            {
                // Восстанавливаем запомненную матрицу.
                GL.PopMatrix();
            }
            catch
            {
            }
        }

        #endregion Методы protected
    }
}

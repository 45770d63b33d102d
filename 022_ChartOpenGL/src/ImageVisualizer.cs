using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Text;
using OpenTK;
using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;
using System.Runtime.CompilerServices;
using QuickFont;
using BaseCommonLibrary;

namespace Chart.OpenGL
{
    /// <summary>
    /// Объект визуализации указанного изображения с указанием его размера.
    /// </summary>
    public class ImageVisualizer : Visualizer
    {
        #region Поля

        private ChartPoint _point;
        private ChartPoint _shift;
        /// <summary>
        /// Target box in screen pixels; the image is fitted inside it with its proportions kept.
        /// </summary>
        private SizeF _size = new SizeF(64, 64);
        private Image _image;
        private ContentAlignment _alignment = ContentAlignment.TopLeft;
        private double _turn;
        /// <summary>
        /// Unlike the caption, this frame is in chart units and centred on the shifted anchor.
        /// </summary>
        private RectangleF _layout = new RectangleF();

        #endregion Поля
        #region Конструктор

        /// <summary>
        /// Конструктор.
        /// </summary>
        public ImageVisualizer()
        {
            // Перемещение отрисовываемого изображения разрешено.
            SetAllowDrag(true, false);
            // Рисуемое нами изображение может находиться как в переднем плане, так и в заднем плане, т.е.
            // может заслоняться нарисованными графиками, или заслонять их.
            SetIsBackground(false, false);
            // По умолчанию изображение располагается на границе графика, пересекает её и уходит за пределы
            // границ, поэтому ZoomIndependent == true.
            SetZoomIndependent(true, false);
        }

        #endregion Конструктор

        #region Свойства

        /// <summary>
        /// Стиль отображения изображения.
        /// </summary>
        public ImageStyle Style
        {
            get { return (ImageStyle)_style; }
            set { SetStyle(value, false); }
        }
        /// <summary>
        /// Признак того, что необходимо определять заново границы объекта визуализации, когда масштаб изменился.
        /// </summary>
        public override bool NeedUpdateRegionOnZoomChanged
        {
            get { return true; }
        }
        /// <summary>
        /// Признак независимости позиции изображения и ее размеров от границ графика (масштабирования).
        /// </summary>
        public override bool ZoomIndependent
        {
            get { return base.ZoomIndependent; }
            set
            {
                if (value == false)
                {
                    // Sizes are always divided by the zoom in the layout, so only the
                    // zoom-independent mode is supported.
                    throw new Exception("ImageVisualizer не поддерживает значение ZoomIndependent = false");
                }
                base.ZoomIndependent = value;
            }
        }
        /// <summary>
        /// Точка на графике, к которой "привязано" изображение.
        /// </summary>
        public ChartPoint Point
        {
            get { return _point; }
            set
            {
                // Raises the event even when the value is unchanged.
                _point = value;
                RaisePropertyChangedEvent("Point");
            }
        }
        /// <summary>
        /// Сдвиг отображаемого изображения рамки относительно указанной точки.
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
        /// Размер изображения.
        /// </summary>
        public SizeF Size
        {
            get { return _size; }
            set
            {
                if (_size != value)
                {
                    _size = value;
                    RaisePropertyChangedEvent("Size");
                }
            }
        }
        /// <summary>
        /// Отображаемое на графике изображение.
        /// </summary>
        public Image Image
        {
            get { return _image; }
            set
            {
                if (!ReferenceEquals(_image, value))
                {
                    _image = value;
                    RaisePropertyChangedEvent("Image");
                }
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
        public void SetSize(SizeF size, bool raisePropertyChangedEvent = false)
        {
            _size = size;
            if (raisePropertyChangedEvent == true)
            {
                RaisePropertyChangedEvent("Size");
            }
        }
        /// <summary>
        /// Установить значение свойства без генерации события RaisePropertyChangedEvent.
        /// </summary>
        public void SetImage(Image image, bool raisePropertyChangedEvent = false)
        {
            _image = image;
            if (raisePropertyChangedEvent == true)
            {
                RaisePropertyChangedEvent("Image");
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
        /// Сдвинуть визуализатор.
        /// </summary>
        /// <param name="dxOnChart">Сдвиг по оси X в логических координатах области</param>
        /// <param name="dyOnChart">Сдвиг по оси Y в логических координатах области</param>
        public override void Move(double dxOnChart, double dyOnChart)
        {
            BeginUpdate();
            // Получаем координаты точки в координатах графика без учета прокрутки и масштабирования.
            PointD point = Chart.Convert(ChartUnit.Chart100, _point, AxisX, AxisY).GetPointD();
            point.X += dxOnChart;
            point.Y += dyOnChart;
            // Moves the anchor itself, not the Shift as CaptionVisualizer does; a null _point
            // throws here, and Chart is not checked first.
            Point = Chart.Convert(_point.Unit, new ChartPoint(ChartUnit.Chart100, point.X, point.Y),
                AxisX, AxisY);
            EndUpdate();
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
            // Without an image there is nothing to measure, so the regions are cleared; a null
            // _point is not checked and throws in Convert.
            if (object.ReferenceEquals(null, Chart) || object.ReferenceEquals(null, _image))
            {
                return ClearRegions();
            }

            // Текущий масштаб (требуется, т.к. есть свойство ZoomIndependent, указывающее независимость
            // от масштабирования).
            float z = (float)Chart.Zoom;
            // Коэффициент масштабирования, опираясь на который отрисовывается картинка.
            float scale = Math.Min(_size.Width / _image.Size.Width, _size.Height / _image.Size.Height);
            // Фактический размер отображаемой картинки с учетом масштабирования.
            SizeF isize = new SizeF(_image.Size.Width * scale, _image.Size.Height * scale);
            // Точка, куда привязано изображение.
            PointF point = Chart.Convert(ChartUnit.Chart100, _point, AxisX, AxisY).GetPointF();
            // Смещение.
            point = Visualizer.ApplyShiftToPoint(_shift, point, Chart);
            // Размер уже вычисленный для текущего масштаба координат (требуется для возможности иметь такое
            // состояние визуализатора, чтобы его ZoomIndependent == true).
            SizeF rsize = new SizeF(isize.Width / z, isize.Height / z);
            // Прямоугольник изображения с центром в указанной точке.
            _layout = new RectangleF(point.X - rsize.Width / 2, point.Y - rsize.Height / 2, rsize.Width, rsize.Height);

            // А теперь расширяем с учетом рамки границы пера.
            float extend = (Style.BorderPen.Width + 1) / 2.0f;
            // Half the pen width plus half a pixel, converted to units.
            extend = extend / z;
            // Если задать extend = 0, то точки пересечения с границей графика будут неопределены.

            // полилайн, служащий описанием прямоугольника изображения.
            PointF[] polylinePoints = Utils.GetPointsFromRectangle(Utils.ExtendRectangleF(_layout, extend));

            // Теперь поворачиваем относительно точки привязки.
            if (RunSettings.Settings.SupportRotatingCaptionsOnChart == true)
            {
                Matrix matrix = new Matrix();
                // Rotation is about the anchor, which is the centre of the image.
                matrix.RotateAt((float)_turn, new PointF(point.X, point.Y));
                matrix.TransformPoints(polylinePoints);
            }

            // Вычисляем габариты, покрывающие все полученные точки.
            Bounds = Utils.GetBounds(polylinePoints);
            PolylineRegion nr = new PolylineRegion(polylinePoints, true);
            if (setRegions == true)
            {
                return SetRegions(nr);
            }
            return new List<IRegion>(new PolylineRegion[] { nr });
        }
        /// <summary>
        /// Выполнить отрисовку графического объекта с использованием OpenGL.
        /// </summary>
        /// <param name="prev">Ранее вычислявшийся объект визуализации</param>
        /// <param name="next">Последующий вычисляемый объект визуализации</param>
        protected override void ExecuteOpenGLPaint(Visualizer prev = null, Visualizer next = null)
        {
            if (object.ReferenceEquals(null, Chart))
            {
                return;
            }
            // Окончательное описание расположения рамки отображаемого изображения.
            RectangleF rectangle = _layout;
            // Поворот изображения относительно его центра (точки привязки), как и у регионов.
            bool rotate = RunSettings.Settings.SupportRotatingCaptionsOnChart == true;
            if (rotate)
            {
                float cx = rectangle.X + rectangle.Width / 2f;
                float cy = rectangle.Y + rectangle.Height / 2f;
                GL.PushMatrix();
                GL.Translate(cx, cy, 0f);
                GL.Rotate(_turn, 0.0, 0.0, 1.0);
                GL.Translate(-cx, -cy, 0f);
            }
            // Drawn in chart units without undoing the scale, unlike the caption, because _layout
            // is already in units.
            OpenGLPainter.FillRectangle(rectangle, Style.FillBrush);
            if (object.ReferenceEquals(null, _image) == false)
            {
                int textureId = OpenGLChart.GetTexture(_image);
                // A texture id of -1 means no texture could be made; the frame and the fill are
                // still drawn.
                if (textureId != -1)
                {
                    OpenGLPainter.DrawImage(rectangle, textureId);
                }
            }
            OpenGLPainter.DrawRectangle(rectangle, Style.BorderPen);
            if (rotate)
            {
                GL.PopMatrix();
            }
        }

        #endregion Методы protected
    }
}

/*
 * Draws a GisMapObject as a background, unselectable polyline or filled polygon. The setter picks
 * the style from the object's type, and UpdatePaintData turns the flat coordinate list into points
 * and decides whether the object is a polygon. UpdateChilds keeps one child CaptionVisualizer at
 * the centre of the object's extent, and the paint step lays the style's over-pen on top of the
 * base drawing. The caption child is created lazily and afterwards only shown or hidden.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using BaseCommonLibrary;

using Chart.OpenGL;
using ZENDALOR;

namespace Visualization.OpenGL
{
    /// <summary>
    /// Отрисовка объекта ГИС-карты GisMapObject (Chart.OpenGL): линия или залитый многоугольник,
    /// перо поверх границы и подпись объекта.
    /// </summary>
    public class MapObjectVisualizer : PolylineVisualizer
    {
        private GisMapObject _mapObject;
        /// <summary>
        /// Created the first time a caption is needed and kept in Childs afterwards; later it is
        /// only hidden.
        /// </summary>
        private CaptionVisualizer _captionVisualizer;

        #region Init

        /// <summary>
        /// GIS objects are background items that cannot be selected on the chart.
        /// </summary>
        public MapObjectVisualizer()
        {
            SetIsBackground(true, false);
            SetCanSelect(false, false);
        }

        #endregion //Init

        #region Properties

        public new GisMapObjectStyle Style
        {
            // The cast yields null while the base holds a style of another type; the setter always
            // goes through SetStyle with false.
            get { return _style as GisMapObjectStyle; }
            set { SetStyle(value, false); }
        }

        public override object TargetObject
        {
            get { return _mapObject; }
        }

        public override void ExecuteResetTargetObject()
        {
            MapObject = null;
        }

        public GisMapObject MapObject
        {
            get { return _mapObject; }
            set
            {
                // Assigning the same instance is ignored. The old object is unregistered before
                // the swap, and the new one is registered after its style is set. With null,
                // SetStyle returns early and the previous style and group stay.
                if (!ReferenceEquals(_mapObject, value))
                {
                    UnregisterInnerObject(_mapObject);

                    _mapObject = value;

                    SetStyle(true);

                    RegisterInnerObject(_mapObject);

                    if (!ReferenceEquals(null, _mapObject))
                    {
                        // GIS layers are grouped by the type's attachment, as the map window's
                        // layer tree names them (several types share one layer).
                        GroupName = EnumHandler.GetEnumAttachment(_mapObject.Type).ToString();
                    }

                    // The event is raised on every change, including a change to null.
                    RaisePropertyChangedEvent("MapObject");
                }
            }
        }

        public void SetMapObject(GisMapObject mapObject, bool raisePropertyChangedEvent = false)
        {
            // One update block for the assignment; the event is raised only on request.
            BeginUpdate();

            MapObject = mapObject;

            EndUpdate(false);

            if (raisePropertyChangedEvent)
            {
                RaisePropertyChangedEvent("MapObject");
            }
        }

        #endregion //Properties

        #region Style

        public override void SetStyle(bool raisePropertyChangedEvent = true)
        {
            if (ReferenceEquals(null, _mapObject))
            {
                return;
            }

            // Unknown types fall back to the None style.
            GisMapObjectStyle value = GetObjectStyle(_mapObject.Type);

            if (raisePropertyChangedEvent)
            {
                Style = value;
            }
            else
            {
                SetStyle(value, false);
            }
        }

        public static GisMapObjectStyle GetObjectStyle(GisMapObjectType type)
        {
            MapChartStyle.GisStyles styles = MapChartStyle.MapChart.Gis;
            switch (type)
            {
                case GisMapObjectType.Highway: return styles.Highway;
                case GisMapObjectType.EarthRoad: return styles.EarthRoad;
                case GisMapObjectType.ImproveEarthRoad: return styles.ImproveEarthRoad;
                case GisMapObjectType.Railroad: return styles.Railroad;
                case GisMapObjectType.Lake: return styles.Lake;
                case GisMapObjectType.Island: return styles.Island;
                case GisMapObjectType.Forest: return styles.Forest;
                case GisMapObjectType.LowForest: return styles.LowForest;
                case GisMapObjectType.Settlement: return styles.Settlement;
                case GisMapObjectType.Quarter: return styles.Quarter;
                case GisMapObjectType.Building: return styles.Building;
                case GisMapObjectType.River: return styles.River;
                case GisMapObjectType.SeaOrOcean: return styles.SeaOrOcean;
                case GisMapObjectType.GasPipeline: return styles.GasPipeline;
                case GisMapObjectType.OilPipeline: return styles.OilPipeline;
                case GisMapObjectType.TransmissionFacilities: return styles.TransmissionFacilities;
                case GisMapObjectType.Glade: return styles.Glade;
                case GisMapObjectType.Bridge: return styles.Bridge;
                case GisMapObjectType.Isoline: return styles.Isoline;
                case GisMapObjectType.Rock: return styles.Rock;
                case GisMapObjectType.Bog: return styles.Bog;
                case GisMapObjectType.Captions: return styles.Captions;
                default: return styles.None;
            }
        }

        #endregion //Style

        #region Update

        protected override void UpdatePaintData()
        {
            Points.List.Clear();

            if (ReferenceEquals(null, _mapObject))
            {
                return;
            }

            // The list holds x, y pairs; a closed ring is filled as a polygon.
            List<float> list = _mapObject.List;
            // The test i + 1 < Count keeps only whole pairs: a list of 5 floats yields the points
            // (list[0], list[1]) and (list[2], list[3]) and drops list[4].
            for (int i = 0; i + 1 < list.Count; i += 2)
            {
                Points.List.Add(new PointF(list[i], list[i + 1]));
            }

            // The polygon flag is recomputed on every rebuild, so an object whose list changes
            // shape switches between line and fill.
            SetCanBePolygon(BaseGisMapObject.DetermineShapeByList(list) == BaseShapeType.Polygon, false);
        }

        protected override void UpdateChilds()
        {
            base.UpdateChilds();

            // Without an object or a GisMapObjectStyle, the caption child is left as it is.
            if (ReferenceEquals(null, _mapObject) || ReferenceEquals(null, Style))
            {
                return;
            }

            string caption = _mapObject.GetCaption();

            // A caption is shown only when the object has one and its style writes captions.
            if (string.IsNullOrEmpty(caption) || Style.Foreground.Color.A == 0 || _mapObject.List.Count < 2)
            {
                // Fewer than two floats means not even one point. A zero-alpha caption brush
                // counts as no caption, and an existing child is hidden rather than removed.
                if (!ReferenceEquals(null, _captionVisualizer))
                {
                    _captionVisualizer.Visible = false;
                }
                return;
            }

            if (ReferenceEquals(null, _captionVisualizer))
            {
                // The child inherits the background flag, has no padding and points back to this
                // visualizer as its owner.
                Childs.Add(_captionVisualizer = new CaptionVisualizer()
                {
                    IsBackground = this.IsBackground,
                    Padding = new Padding(0),
                    Owner = this,
                });
            }

            // The caption stands at the middle of the object's extent, in the list's units.
            RectangleF bounds = Utils.GetBounds(Points.List.ToArray());

            // All the child's properties are set inside one update block.
            _captionVisualizer.BeginUpdate();
            _captionVisualizer.Visible = true;
            _captionVisualizer.Text = caption;
            _captionVisualizer.Style = Style.GetCaptionStyle();
            // One fixed group name for captions of every object type.
            _captionVisualizer.GroupName = "Settlement[Captions]";
            // Centre of the bounding box in source units: points (0, 0) and (4, 2) give (2, 1).
            _captionVisualizer.Point = new ChartPoint(ChartUnit.Source, bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2, 1, 0, 0);
            _captionVisualizer.EndUpdate();
        }

        #endregion //Update

        #region Paint

        protected override void ExecuteOpenGLPaint(Visualizer prev = null, Visualizer next = null)
        {
            // The base drawing comes first, so the over-pen lands on top of the border and fill.
            base.ExecuteOpenGLPaint(prev, next);

            // A zero-alpha over-pen draws nothing, so painting stops here.
            if (ReferenceEquals(null, Chart) || ReferenceEquals(null, Style) || Style.ForegroundPen.Color.A == 0)
            {
                return;
            }

            // The over-pen (e.g. the white dashes of a railroad) is drawn on top of the border.
            PointF[] points = _drawPoints.ToArray();
            // At least two points are needed to draw a line.
            if (points.Length >= 2)
            {
                OpenGLPainter.DrawPolylineSafe(Style.ForegroundPen, points);
            }
        }

        #endregion //Paint
    }//MapObjectVisualizer
}

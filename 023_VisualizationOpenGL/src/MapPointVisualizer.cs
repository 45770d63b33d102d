/*
 * Draws one airspace map point (radio facility, airport, obstacle and similar) on an OpenGL chart
 * as a zoom-independent image with a movable caption. Setting MapPoint runs SetStyle, which picks
 * the style, symbol size and image key from the point's type, closed state and transfer flag. The
 * image is then looked up in a static image table loaded once from PNG files. UpdatePaintData
 * re-checks whether the point is closed at the current time and re-runs SetStyle when the type or
 * closed state changed. UpdateChilds keeps the caption child in sync and applies a saved caption
 * shift. ExecuteOpenGLPaint turns the chosen image into a cached texture and draws it, with a
 * sight marker when the point is selected.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Windows.Forms;
using BaseCommonLibrary;
using Chart.OpenGL;
using ZENDALOR;
using QuickFont;
using MapPoint = ZENDALOR.MapPoint;

namespace Visualization.OpenGL
{
    public class MapPointVisualizer : PointVisualizer
    {
        /// <summary>
        /// The point being drawn; null means nothing is drawn and no hint is shown.
        /// </summary>
        private MapPoint _mapPoint;
        private CaptionVisualizer _captionVisualizer;
        /// <summary>
        /// Set only by UpdateRestriction; it feeds the image key, so a closed point gets the
        /// "Closed..." image.
        /// </summary>
        private bool _isClosed = false;
        private Image _mapPointImage;
        /// <summary>
        /// Key into the image and texture tables; empty when no image was found, and painting then
        /// skips the point.
        /// </summary>
        private string _imageKey;
        /// <summary>
        /// Type seen by the last SetStyle; UpdatePaintData compares it with the current type to
        /// decide whether to restyle.
        /// </summary>
        private FacilityType _lastType;
        /// <summary>
        /// Null until the first UpdatePaintData, which forces one SetStyle on the first paint.
        /// </summary>
        private bool? _lastIsClosed;
        
        /// <summary>
        /// Shared by all instances: OpenGL texture ids keyed by image key or by
        /// "Sight16"/"Sight32", created on first use during painting.
        /// </summary>
        private static readonly Dictionary<string, int> _textures;
        /// <summary>
        /// Shared by all instances: images from Images/MapPoints keyed by file name without
        /// extension, e.g. "ClosedPOD.png" gives key "ClosedPOD".
        /// </summary>
        private static readonly Dictionary<string, Image> _mapPointsImages;

        #region Static

        /// <summary>
        /// Runs once before first use and fills the image table. Each file that fails to load is
        /// logged and skipped, so one bad PNG does not stop the others from loading.
        /// </summary>
        static MapPointVisualizer()
        {
            _textures = new Dictionary<string, int>();
            #region MapPoints

            _mapPointsImages = new Dictionary<string, Image>();
            // The folder is resolved against the application's startup path, not the current
            // directory.
            var mapPointsDir = Path.Combine(Utils.GetStartupPath(), "Images", "MapPoints");
            // создаем папку, если ее нет
            if (!Directory.Exists(mapPointsDir))
            {
                try
                {
                    Directory.CreateDirectory(mapPointsDir);
                }
                catch (Exception e)
                {
                    Utils.Log.Add(e);
                }
            }
            var files = Directory.GetFiles(mapPointsDir, "*.png");
            for (int i = 0; i < files.Length; i++)
            {
                try
                {
                    var image = Image.FromFile(files[i]);
                    _mapPointsImages.Add(Path.GetFileNameWithoutExtension(files[i]), image);
                }
                catch (Exception e)
                {
                    Utils.Log.Add(e);
                }
            }

            #endregion
        }
        #endregion

        /// <summary>
        /// Map points are drawn as background items and keep a constant on-screen size at any zoom.
        /// </summary>
        public MapPointVisualizer()
        {
            SetIsBackground(true);
            SetZoomIndependent(true);
        }

        #region MapPointStyle

        public MapPointStyle Style
		{
			get
			{
				return (MapPointStyle)_style;
			}
			set
			{
				SetStyle(value);
			}
		}

        public override object TargetObject
        {
            get
            {
                return _mapPoint;
            }
        }
        
        public override void ExecuteResetTargetObject()
        {
            MapPoint = null;
        }
        /// <summary>
        /// The symbol is zoom independent, so a zoom change does not require recomputing its
        /// region.
        /// </summary>
        public override bool NeedUpdateRegionOnZoomChanged
        {
            get
            {
                return false;
            }
        }

        #endregion
        #region MapPointVisualizer

        /// <summary>
        /// Точка карты, для которого строится интерфейс.
        /// </summary>
        public MapPoint MapPoint
        {
            get
            {
                return _mapPoint;
            }
            set
            {
                // On a change the old point is unregistered before the new one is registered, so a
                // visualizer is never registered for both.
                if (_mapPoint != value)
                {
                    UnregisterInnerObject(_mapPoint);

                    _mapPoint = value;
                    // Restyling comes before registration, so the new point's type, size and image
                    // are already chosen when it is registered.
                    SetStyle();

                    RegisterInnerObject(_mapPoint);

                    // обновляем смещение подписи для зависимой подписи
                    SetAdditions(Manager.Map.GetAdditions(_mapPoint));
                    // Loads any caption shift saved for this point and marks it for UpdateChilds
                    // to apply once to the caption.
                    SetNeedApplyAdditions(true);

                    RaisePropertyChangedEvent("MapPoint");
                }
            }
        }

        public bool IsClosed
        {
            get
            {
                return _isClosed;
            }
        }

        /// <summary>
        /// Визуализатор подписи о точке карты 
        /// </summary>
        public CaptionVisualizer CaptionVisualizer
        {
            get
            {
                return _captionVisualizer;
            }
        }

        /// <summary>
        /// Wraps the assignment in an update batch; EndUpdate(false) is then called with false as
        /// its argument.
        /// </summary>
        public void SetMapPoint(MapPoint mapPoint, bool raisePropertyChangedEvent = false)
        {
            BeginUpdate();

            MapPoint = mapPoint;

            EndUpdate(false);

            // запускаем событие ручками, т.к. событие генерируется только при непосредственной установке свойства MapPoint
            if (raisePropertyChangedEvent)
            {
                RaisePropertyChangedEvent("MapPoint");
            }
        }

        /// <summary>
        /// Returns true only when the closed state flipped. In that case the flag is stored and the
        /// visualizer refreshed, and the next UpdatePaintData sees the new state and restyles. A
        /// null point returns false without asking RestrictionsManager.
        /// </summary>
        public bool UpdateRestriction(DateTime time)
        {
            if (ReferenceEquals(null, _mapPoint)) return false;                                
            bool isClosed = RestrictionsManager.IsClosed(_mapPoint, time);
            if (isClosed != _isClosed)
            {
               _isClosed = isClosed;
               Refresh(!IsBackground, true, true, true);
               return true;
            }
            return false;
        }

        #endregion

        /// <summary>
        /// Handles a drag of the caption: its new shift is stored under "Shift" in Additions so
        /// that a later MapPoint assignment restores it.
        /// </summary>
        private void OnCaptionMoved(object sender, EventArgs e)
        {
            if (ReferenceEquals(null, _captionVisualizer.IsBackground))
            {
                return;
            }
            var point = _captionVisualizer.Shift.GetPointD();                        
            // An existing dictionary is updated in place; otherwise a new one is created and also
            // registered with the map under the point's ObjectId, so Manager.Map.GetAdditions can
            // return it later.
            if (!ReferenceEquals(null, Additions))
            {                
                Utils.SetCheck("Map");
                Additions["Shift"] = point;
            }
            else
            {
                Dictionary<string, object> additions = new Dictionary<string, object>();
                additions.Add("Shift", point);
                SetAdditions(additions);
                Manager.Map.AddGisCaptionPlace(_mapPoint.ObjectId, additions);
            }
        }

		#region SetStyle

		/// <summary>
		/// Chooses style and symbol size from the point's type, sets the hint, and resolves the
		/// image for the current type, transfer and closed state. A null point only hides the hint,
		/// leaving the previous style and image in place.
		/// </summary>
		public override void SetStyle(bool raisePropertyChangedEvent = true)
        {
            if (ReferenceEquals(null, _mapPoint))
            {
                SetShowHint(false);
                SetHint(null);
                return;
            }
            
            #region Style
            
            // Recorded so UpdatePaintData can spot a later type change.
            _lastType = _mapPoint.Type;            
            // Types not listed in the switch keep this default style and the size they already
            // had.
            MapPointStyle style = MapChartStyle.MapChart.MapPoints.Default;
			switch (_mapPoint.Type)
			{
				case FacilityType.POD:
					style = MapChartStyle.MapChart.MapPoints.POD;
					SetSize(new SizeF(7,7));
					break;
				case FacilityType.PDZ:
					style = MapChartStyle.MapChart.MapPoints.PDZ;
					SetSize(new SizeF(7, 7));
					break;
                case FacilityType.OPRS:
					style = MapChartStyle.MapChart.MapPoints.OPRS;
                    SetSize(new SizeF(16, 16));
					break;
                case FacilityType.VORDME:
					style = MapChartStyle.MapChart.MapPoints.VORDME;
                    SetSize(new SizeF(16, 16));
					break;
				case FacilityType.Airport:
					style = MapChartStyle.MapChart.MapPoints.Airport; 
                    SetSize(new SizeF(8, 8));
					break;
				case FacilityType.GeoPoint:
					style = MapChartStyle.MapChart.MapPoints.GeoPoint; 
                    SetSize(new SizeF(8, 8));
					break;
				case FacilityType.LandingGround:
					style = MapChartStyle.MapChart.MapPoints.LandingGround; 
                    SetSize(new SizeF(8, 8));
					break;                    
				case FacilityType.Heliport:
					style = MapChartStyle.MapChart.MapPoints.Heliport; 
                    SetSize(new SizeF(12, 12));
					break;
				case FacilityType.Obstacle:
					style = MapChartStyle.MapChart.MapPoints.Obstacle;
                    SetSize(new SizeF(8, 8));
					break;
			}            
            // Transfer points grow by 3 in each dimension, e.g. a 7×7 POD becomes 10×10; airports
            // keep their size.
            if (_mapPoint.IsTransferPoint && _mapPoint.Type != FacilityType.Airport)
            {
                SetSize(new SizeF(Size.Width + 3, Size.Height + 3));
            }            

            if (raisePropertyChangedEvent)
            {
                Style = style;
            }
            else
            {
                SetStyle(style);
            }

            #endregion
            
            SetShowHint(true);
            SetHint(_mapPoint.GetHint());

            // Uses the closed state from the last UpdateRestriction call.
            _imageKey = GetMapPointImageKey(_mapPoint, _isClosed);
            if (_mapPointsImages.ContainsKey(_imageKey))
            {
                _mapPointImage = _mapPointsImages[_imageKey];
            }
            else
            {
                // Fallback keys drop "Transfer", "Closed" or both. For "ClosedPODTransfer" it
                // tries "ClosedPOD", then "PODTransfer", then "POD", and the first one in the
                // table wins. Repeated candidates and the original key are removed first.
                List<string> keys = new List<string>(new string[] { _imageKey.Replace("Transfer", ""), _imageKey.Replace("Closed", ""), _imageKey.Replace("Transfer", "").Replace("Closed", "") });
                ListHandler.RemoveEquals(keys);
                keys.Remove(_imageKey);

                bool ok = false;
                for (int i = 0; i < keys.Count; i++)
                {
                    if (_mapPointsImages.ContainsKey(keys[i]))
                    {
                        _imageKey = keys[i];
                        _mapPointImage = _mapPointsImages[_imageKey];
                        ok = true;
                        break;
                    }
                }
                // When no candidate exists, both the image and the key are cleared, so
                // ExecuteOpenGLPaint draws nothing for this point.
                if (!ok)
                {
                    _mapPointImage = null;
                    _imageKey = "";
                }
            }
        }

        #endregion
        #region Visible

        public override bool Visible
        {
            get
            {
                if (ReferenceEquals(null, _mapPoint))
                {
                    return base.Visible;
                }
                // A point whose ShowOnChart is false stays hidden even when the visualizer itself
                // is visible.
                return base.Visible && _mapPoint.ShowOnChart;
            }
            set
            {
                base.Visible = value;
            }
        }

        #endregion

        /// <summary>
        /// Sets the group name, refreshes the closed state for the current UTC time, restyles when
        /// needed, and anchors the visualizer at the point's source coordinates.
        /// </summary>
        protected override void UpdatePaintData()
        {
            base.UpdatePaintData();

            if (ReferenceEquals(null, _mapPoint))
            {
                return;
            }

            if (!ReferenceEquals(null, _mapPoint))
            {
                SetGroupName(GetGroupName(_mapPoint, false));
            }

            UpdateRestriction(Manager.CurrentUTCTime);
            // SetStyle runs again only when the type changed, on the first call, or when the
            // closed state differs from the last value seen here. This keeps the image key in step
            // with UpdateRestriction without restyling on every paint.
            if (_lastType != _mapPoint.Type || !_lastIsClosed.HasValue || _lastIsClosed.Value != _isClosed)
            {
                _lastIsClosed = _isClosed;
                SetStyle();
            }
            // Coordinates are in source units; the chart converts them for drawing.
            SetPoint(new ChartPoint(ChartUnit.Source, _mapPoint.X, _mapPoint.Y, 1, 0, 0));
        }

        /// <summary>
        /// Creates the caption child once and hooks its Moved event; later calls only refresh it.
        /// When there is no chart or no point, the refresh is skipped.
        /// </summary>
        protected override void UpdateChilds()
        {
            base.UpdateChilds();

            #region Caption

            if (ReferenceEquals(null, _captionVisualizer))
            {
                Childs.Add(_captionVisualizer = new CaptionVisualizer()
                {
                    IsBackground = this.IsBackground,
                    Style = Style.CaptionStyle,
                    CanSelect = true,
                    Padding = new Padding(0),
                    Owner = this,
                });
                _captionVisualizer.Moved += OnCaptionMoved;
            }
            if (ReferenceEquals(null, Chart) || ReferenceEquals(null, _mapPoint))
            {
                return;
            }
            _captionVisualizer.BeginUpdate();
            _captionVisualizer.Text = GetTextForCaption(_mapPoint);
            _captionVisualizer.Point = Point;
            _captionVisualizer.Style = Style.CaptionStyle;
            _captionVisualizer.IsBackground = IsBackground;
            // Captions get a "[Caption]" group, separate from the symbol's group, so they can be
            // shown or hidden on their own.
            _captionVisualizer.GroupName = GetGroupName(_mapPoint, true);
            // The saved shift is applied once per MapPoint change and the flag is then cleared, so
            // later caption drags are not overwritten. An Additions dictionary with entries must
            // contain "Shift" as a PointD.
            if (NeedApplyAdditions)
            {                
                if (!ReferenceEquals(null, Additions))
                {
                    if (Additions.Count > 0)
                    {
                        SetNeedApplyAdditions(false);
                        var s = (PointD)Additions["Shift"];
                        _captionVisualizer.Shift = new ChartPoint(ChartUnit.Independent, s.X, s.Y, 1, 0, 0);
                    }
                }
            }
            _captionVisualizer.EndUpdate();

            #endregion
        }

        #region ExecuteGetRegions

        /// <summary>
        /// Updates the closed state before the base class computes regions.
        /// </summary>
        protected override List<IRegion> ExecuteGetRegions(bool setRegions = true)
        {
            UpdateRestriction(Manager.CurrentUTCTime);
            return base.ExecuteGetRegions(setRegions);
        }

        #endregion
        #region ExecutePaint

        /// <summary>
        /// Draws the cached image centred on the symbol ellipse. Without a chart or a resolved
        /// image, nothing is drawn.
        /// </summary>
        protected override void ExecuteOpenGLPaint(Visualizer prev = null, Visualizer next = null)
        {
            if (object.ReferenceEquals(null, Chart))
            {
                return;
            }
            
            if (string.IsNullOrEmpty(_imageKey) || object.ReferenceEquals(null, _mapPointImage))
            {
                return;
            }
                        
            try
            {
                PointF center = Utils.GetCenterPoint(_ellipse);
                float zoom = (float)Chart.Zoom;

                // получаем размеры изображения на графике, учитывая масштаб
                float sx = _mapPointImage.Width;
                float sy = _mapPointImage.Height;

                // Dividing by zoom keeps the on-screen size fixed, e.g. a 16-px image at zoom 2
                // covers 8 chart units.
                sx /= zoom;
                sy /= zoom;

                RectangleF position = new RectangleF(center.X - sx / 2, center.Y - sx / 2, sx, sx);

                int sightTexId = -1;

                // A selected point gets a sight marker: "Sight16" when both image sides are at
                // most 16 px, e.g. 16×16, otherwise "Sight32", e.g. 24×16.
                if (ShowState == VisualizerShowState.Select)
                {
                    // есть ли текстура прицела?
                    var id = _mapPointImage.Size.Width <= 16 && _mapPointImage.Size.Height <= 16 ? "Sight16" : "Sight32";
                    if (_textures.ContainsKey(id))
                    {
                        sightTexId = _textures[id];
                    }
                    else
                    {
                        // The sight texture is cached only when the resource image exists;
                        // otherwise sightTexId stays -1 and the rectangle fallback below is used.
                        var image = Resources.AllImages[id + ".png"];
                        if (!object.ReferenceEquals(null, image))
                        {
                            _textures.Add(id, sightTexId = OpenGLPainter.CreateTexture(image));
                        }
                    }
                    if (sightTexId == -1)
                    {
                        // The highlight frame's pen is the highlight width plus the style's border
                        // width, or the highlight width alone when the style has no border pen.
                        PenInfo pen = new PenInfo(PenInfo.Highlight.Color, PenInfo.Highlight.Width + (!object.ReferenceEquals(null, Style.BorderPen) ? Style.BorderPen.Width : 0));
                        RectangleF rect = Utils.ExtendRectangleF(position, pen.Width);

                        OpenGLPainter.FillRectangle(rect, BrushInfo.Highlight);
                        OpenGLPainter.DrawRectangle(rect, pen);
                    }
                }

                // Textures are created lazily on the first paint of each key and then shared by
                // every visualizer showing the same image.
                int imageTexId = 0;
                // есть ли текстура картинки в кэше?
                if (_textures.ContainsKey(_imageKey))
                {
                    imageTexId = _textures[_imageKey];
                }
                else
                {
                    // создаем текстуру
                    _textures.Add(_imageKey, imageTexId = OpenGLPainter.CreateTexture(_mapPointImage));
                }

                OpenGLPainter.DrawImage(position, imageTexId);
                if (sightTexId != -1)
                {
                    // The sight is drawn over the image and enlarged by Width/(2·zoom), e.g. 4
                    // units for a 16-px image at zoom 2.
                    OpenGLPainter.DrawImage(Utils.ExtendRectangleF(position, _mapPointImage.Width / (2 * zoom)), sightTexId);
                }                
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Builds the key from the type name with a "Closed" prefix and a "Transfer" suffix, e.g. a
        /// closed transfer POD gives "ClosedPODTransfer". It must match the PNG file names in
        /// Images/MapPoints.
        /// </summary>
        private static string GetMapPointImageKey(MapPoint mapPoint, bool isClosed)
        {
            string key = "";
            
			switch (mapPoint.Type)
			{
				case FacilityType.POD:
                    key = "POD";
					break;
				case FacilityType.PDZ:
                    key = "PDZ";
					break;
                case FacilityType.OPRS:
                    key = "OPRS";
					break;
                case FacilityType.VORDME:
                    key = "VORDME";
					break;
				case FacilityType.Airport:
                    key = "AirportCivilArtificalRunway";
                    break;
				case FacilityType.LandingGround:
                    key = "LandingGround";
					break;
				case FacilityType.GeoPoint:
                    key = "GeoPoint";
					break;
				case FacilityType.Obstacle:
                    key = "Obstacle";
					break;
				case FacilityType.Heliport:
                    key = "HeliportGroundRunway";
					break;
                default:
                    key = "";
                    break;
			}

            if (isClosed)
            {
                key = "Closed" + key;
            }
            if (mapPoint.IsTransferPoint)
            {
                key += "Transfer";
            }

            return key;
        }

        #region GetTextForPoints

        /// <summary>
        /// Возвращает текст для подписи.
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        protected virtual string GetTextForCaption(MapPoint point)
        {
            // Starts from ToString. The point's Name replaces it when the user has not chosen code
            // display and the name is not empty.
            string text = _mapPoint.ToString();

            // если подпись пустая, то ставим код точки
            if (!Utils.Settings.UserSettings.ToStringMapPointByCode && !string.IsNullOrEmpty(_mapPoint.Name))
            {
                text = _mapPoint.Name;
            }

            // Removes the space before a trailing " ИИ", e.g. "ABC ИИ" becomes "ABCИИ".
            if (text.EndsWith(" ИИ"))
            {
                text = text.Remove(text.Length - 3, 1);
            }

            // Obstacles always show their height string, whatever the settings or name.
            if (_mapPoint is global::ZENDALOR.Obstacle)
            {
                text = (_mapPoint as ZENDALOR.Obstacle).GetHeightString();
            }                                    

            return text.Trim();            
        }

        /// <summary>
        /// E.g. a POD point with IsMvl gives "POD-IsMvl" for the symbol and "POD[Caption]-IsMvl"
        /// for its caption.
        /// </summary>
        protected virtual string GetGroupName(MapPoint point, bool caption)
        {
            // POD and PDZ points with IsMvl get their own group, so they can be shown or hidden
            // apart from the others.
            string groupName = _mapPoint.Type.ToString() + (caption ? "[Caption]" : "");
            if (_mapPoint.Type == FacilityType.POD || _mapPoint.Type == FacilityType.PDZ)
            {
                if (_mapPoint.IsMvl)
                {
                    groupName += "-IsMvl";
                }
            }
            return groupName;
        }

        #endregion

        #endregion
    }
}

/*
 * Draws an airway as a polyline on an OpenGL chart, with a turned caption at the midpoint of each
 * segment and segment pens that follow closure restrictions at the current UTC time. Assigning
 * Airway moves the subscription to the point list's change event, picks the MVL or the regular
 * airway style from the map chart style, and sets the group name from the airway type. Rebuilding
 * paint data converts the coordinates to points and calls UpdateRestriction, which fills PartsPens
 * with one pen per part. UpdateChilds keeps one caption child per segment by reusing, adding or
 * removing children, and painting draws either one polyline or per-segment lines from _partsPens.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using BaseCommonLibrary;

using Chart.OpenGL;

namespace Visualization.OpenGL
{
    /// <summary>
    /// Отрисовка Airway (Chart.OpenGL).
    /// </summary>
    public class AirwayVisualizer : PolylineVisualizer
    {
        /// <summary>
        /// Null means there is nothing to draw; in that case Visible falls back to the base flag
        /// alone.
        /// </summary>
        private ZENDALOR.Airway _airway = null;

        #region Init

        public AirwayVisualizer()
        {
            SetIsBackground(true, false);
            SetCanBePolygon(false, false);
        }

        #endregion //Init

        #region Properties

        public AirwaySegmentStyle Style
        {
            // The cast throws if the base style holds a different style type.
            get { return (AirwaySegmentStyle)_style; }
            set { SetStyle(value, false); }
        }

        public override object TargetObject
        {
            get { return _airway; }
        }

        public override void ExecuteResetTargetObject()
        {
            // Going through the property rather than the field makes sure the point-list handler
            // is removed and the airway is unregistered.
            Airway = null;
        }

        public ZENDALOR.Airway Airway
        {
            get { return _airway; }
            set
            {
                if (!ReferenceEquals(_airway, value))
                {
                    // The handler is detached from the old point list before the field is
                    // replaced, so edits to a list that is no longer shown cannot trigger
                    // ReappendToChart here.
                    if (!ReferenceEquals(null, _airway) &&
                        !ReferenceEquals(null, _airway.Points))
                    {
                        _airway.Points.AfterChanged -= OnPointsAfterChanged;
                    }

                    UnregisterInnerObject(_airway);

                    _airway = value;

                    // The style is chosen only after the new airway is stored, because SetStyle
                    // reads _airway; with a null airway it returns early and the previous style
                    // stays.
                    SetStyle(true);

                    RegisterInnerObject(_airway);

                    if (!ReferenceEquals(null, _airway) &&
                        !ReferenceEquals(null, _airway.Points))
                    {
                        _airway.Points.AfterChanged += OnPointsAfterChanged;
                    }

                    // When the airway becomes null, GroupName keeps its old value.
                    if (!ReferenceEquals(null, _airway))
                    {
                        // LAL1 airways are grouped under the LAL2 name, so both MVL types are
                        // shown or hidden together.
                        GroupName = (_airway.Type == ZENDALOR.AirwayType.LAL1) ? ZENDALOR.AirwayType.LAL2.ToString() : _airway.Type.ToString();
                    }

                    RaisePropertyChangedEvent("Airway");
                }
            }
        }

        public void SetAirway(ZENDALOR.Airway airway, bool raisePropertyChangedEvent = false)
        {
            // The setter already raises "Airway" when the value changes, so passing true here
            // raises it once more after EndUpdate.
            BeginUpdate();

            Airway = airway;

            EndUpdate(false);

            if (raisePropertyChangedEvent)
            {
                RaisePropertyChangedEvent("Airway");
            }
        }

        private void OnPointsAfterChanged(object sender, ListEventArgs e)
        {
            ReappendToChart(true);
        }

        public override void SetStyle(bool raisePropertyChangedEvent = true)
        {
            if (ReferenceEquals(null, _airway))
            {
                return;
            }

            // IsMvl selects the Mvl style from MapChartStyle.MapChart.Airways; every other airway
            // gets the Airway style.
            AirwaySegmentStyle value = _airway.IsMvl() ? MapChartStyle.MapChart.Airways.Mvl : MapChartStyle.MapChart.Airways.Airway;

            if (raisePropertyChangedEvent)
            {
                Style = value;
            }
            else
            {
                SetStyle(value, false);
            }
        }

        public override bool Visible
        {
            get
            {
                if (ReferenceEquals(null, _airway))
                {
                    return base.Visible;
                }
                // An airway with ShowOnChart false stays hidden whatever the base flag says; the
                // setter changes only the base flag.
                return base.Visible && _airway.ShowOnChart;
            }
            set
            {
                base.Visible = value;
            }
        }

        #endregion //Properties

        #region Update

        protected override void UpdatePaintData()
        {
            // The list is cleared before the null check, so a missing airway leaves no points to
            // draw.
            Points.List.Clear();

            if (ReferenceEquals(null, _airway))
            {
                return;
            }

            Points.List.AddRange(ZENDALOR.Map.CoordinatesToPointsF(_airway.Points.List));

            // Pens are recomputed at the current UTC time each time the points are rebuilt, so
            // segment colours match closures at that moment.
            UpdateRestriction(ZENDALOR.Manager.CurrentUTCTime);
        }

        protected override void UpdateChilds()
        {
            base.UpdateChilds();

            if (ReferenceEquals(null, _airway) || ReferenceEquals(null, Chart))
            {
                return;
            }

            // index counts the children used so far; existing children are reused in order, and
            // new ones are added only past the end.
            int index = 0;
            // Segment i joins points i-1 and i and uses _airway.Parts[i-1], so Parts needs at
            // least Points.Count-1 entries.
            for (int i = 1; i < Points.Count; i++)
            {
                PointF p1 = new PointF((float)AxisX.ValueToChart(Points[i - 1].X), (float)AxisY.ValueToChart(Points[i - 1].Y));
                PointF p2 = new PointF((float)AxisX.ValueToChart(Points[i].X), (float)AxisY.ValueToChart(Points[i].Y));
                double dx = (p2.X - p1.X);
                double dy = (p2.Y - p1.Y);
                // Setting dx to 1 keeps len at 1 or more, so coef never divides by zero. For
                // example, a vertical segment with dy 30 gets len √901 ≈ 30.02.
                if (dx == 0)
                {
                    dx = 1;
                }

                // part of airway
                ZENDALOR.AirwaySegment part = _airway.Parts[i - 1];

                //pointCaption
                string mainCaption = _airway.Code;
                string subCaption = _airway.Code + "\r\n" + part.GetLevelsString();

                SizeF mainSize = (string.IsNullOrEmpty(mainCaption)) ? Size.Empty : TextRenderer.MeasureText(mainCaption, Style.CaptionStyle.Font.Font);
                SizeF subSize = (string.IsNullOrEmpty(subCaption)) ? Size.Empty : TextRenderer.MeasureText(subCaption, Style.CaptionStyle.Font.Font);

                double len = Math.Sqrt(dx * dx + dy * dy);

                string caption = "";
                double magic = 0.0;
                if (Utils.Settings.UserSettings.ShowAirwaySegmentLevelsOnMap)
                {
                    caption = subCaption;
                    magic = subSize.Width;
                }
                else
                {
                    caption = mainCaption;
                    magic = mainSize.Width;
                }
                // The minimum zoom for the caption is four times its pixel width divided by the
                // segment length. For example, width 50 and len 100 give coef 2, so the caption
                // appears only from zoom 2, or from the style's MinZoom if that is larger.
                magic *= 4;
                double coef = magic / len;

                double turn = GetTurn(p1.X, p1.Y, p2.X, p2.Y);

                // Angles over 180 are reduced by 180 and then shifted by 90. For example, 100 and
                // 280 both give 10, and 270 gives 0, so two directions 180 apart get the same
                // turn.
                if (turn > 180)
                {
                    turn -= 180;
                }

                turn -= 90;

                CaptionVisualizer child;
                bool needAppend = false;
                if (index < Childs.Count)
                {
                    child = (CaptionVisualizer)Childs[index++];
                }
                else
                {
                    needAppend = true;
                    // New captions are grouped by the raw airway type plus "[Caption]", without
                    // the LAL1-to-LAL2 mapping used for the line. A caption is attached to the
                    // chart only after its first EndUpdate.
                    Childs.Add(child = new CaptionVisualizer()
                    {
                        GroupName = _airway.Type.ToString() + "[Caption]",
                        Padding = new Padding(0),
                        Owner = this,
                    });
                    index++;
                }

                child.BeginUpdate();
                child.Text = caption;
                child.Turn = turn;
                child.Style = Style.CaptionStyle;
                // The caption sits at the segment midpoint, given in Chart100 units.
                child.Point = new ChartPoint(ChartUnit.Chart100, (p2.X + p1.X) / 2, (p2.Y + p1.Y) / 2, 1, 0.0, 0.0);
                child.MinimumZoom = Math.Max(child.Style.MinZoom, coef);
                child.EndUpdate();

                if (needAppend)
                {
                    child.SetChart(Chart, false);
                }
            }

            // Leftover children from a longer airway are detached, reset and removed. index is not
            // advanced here because RemoveAt shifts the next child into place.
            while (index < Childs.Count)
            {
                Childs[index].SetChart(null, false);
                Childs[index].ResetTargetObject();
                Childs.RemoveAt(index);
            }
        }

        protected override List<IRegion> ExecuteGetRegions(bool setRegions = true)
        {
            // Pens are refreshed before the base collects regions, so the regions reflect closures
            // at the current time.
            UpdateRestriction(ZENDALOR.Manager.CurrentUTCTime);
            return base.ExecuteGetRegions(setRegions);
        }

        #endregion //Update

        #region Paint

        protected override void ExecuteOpenGLPaint(Visualizer prev = null, Visualizer next = null)
        {
            if (ReferenceEquals(null, Chart))
            {
                return;
            }

            PenInfo pen;

            PointF[] points = _drawPoints.ToArray();

            // Fewer than two points form no segment, so nothing is drawn.
            if (points.Length < 2)
            {
                return;
            }

            try
            {
                // With no part pens, the whole line uses Style.Pen; otherwise segment i uses pen
                // i, or Style.Pen if that key is missing.
                if (_partsPens.Count == 0)
                {
                    // A selected airway is drawn as a red line over a wider highlight line, so it
                    // stands out and is marked as selected.
                    if (ShowState == VisualizerShowState.Select)
                    {
                        // The highlight is wider than the style pen by the highlight width and is
                        // drawn first, so the red line lies on top of it.
                        pen = new PenInfo(PenInfo.Highlight.Color,
                                          Style.Pen.Width + PenInfo.Highlight.Width,
                                          1,
                                          0xFFFF,
                                          System.Drawing.Drawing2D.DashStyle.Solid,
                                          null);
                        OpenGLPainter.DrawPolyline(pen, points);

                        OpenGLPainter.DrawPolyline(new PenInfo(Style.Pen) { Color = Color.Red }, points);
                    }
                    else
                    {
                        OpenGLPainter.DrawPolyline(Style.Pen, points);
                    }

                }
                else
                {
                    if (ShowState == VisualizerShowState.Select)
                    {
                        for (int i = 0; i < points.Length - 1; i++)
                        {
                            pen = _partsPens.ContainsKey(i) ? _partsPens[i] : Style.Pen;

                            OpenGLPainter.DrawLine(new PenInfo(PenInfo.Highlight.Color,
                                                               pen.Width + PenInfo.Highlight.Width,
                                                               1,
                                                               0xFFFF,
                                                               System.Drawing.Drawing2D.DashStyle.Solid,
                                                               null),
                                                   points[i],
                                                   points[i + 1]);

                            OpenGLPainter.DrawLine(new PenInfo(pen) { Color = Color.Red },
                                                               points[i],
                                                               points[i + 1]);
                        }
                    }
                    else
                    {
                        for (int i = 0; i < points.Length - 1; i++)
                        {
                            OpenGLPainter.DrawLine(_partsPens.ContainsKey(i) ? _partsPens[i] : Style.Pen,
                                                       points[i],
                                                       points[i + 1]);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        public bool UpdateRestriction(DateTime time)
        {
            if (ReferenceEquals(null, _airway))
            {
                return false;
            }

            bool result = false;

            // A snapshot of the old pens lets the loop detect changes. The result is true when a
            // part is new or its colour differs. For example, going from 3 parts to 4 makes i = 3
            // hit oldPens.Count <= i. A drop in part count alone does not set it.
            SortedList<int, PenInfo> oldPens = new SortedList<int, PenInfo>(PartsPens);

            PartsPens.Clear();

            // When the whole airway is closed, every part gets ClosedPen; otherwise each part is
            // checked on its own.
            bool airwayClosed = ZENDALOR.RestrictionsManager.IsClosed(_airway, time);

            for (int i = 0; i < _airway.Parts.Count; i++)
            {
                bool clsd = airwayClosed || ZENDALOR.RestrictionsManager.IsClosed(_airway.Parts[i], time);

                PartsPens.Add(i, (clsd) ? Style.ClosedPen : Style.Pen);

                result = result || (oldPens.Count <= i ||
                    PartsPens.Count <= i ||
                    PartsPens[i].Color != oldPens[i].Color);
            }

            return result;
        }

        #endregion Paint
    }//AirwayVisualizer
}

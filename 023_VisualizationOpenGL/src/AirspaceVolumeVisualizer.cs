/*
 * Turns an AirspaceVolume into a map polyline. The setter picks the volume's style from its type
 * and from whether restrictions close it now. UpdatePaintData rebuilds the outline as a ring of
 * points: either a circle sampled around its center, or the border closed back to its first point.
 * UpdateRestriction checks the open/closed state again at the end of each rebuild, or at a time a
 * caller passes, and a change swaps between the open and closed pens of the same type's style.
 * Visibility also follows the volume's own ShowOnChart flag.
 */
using System;
using System.Drawing;
using System.Collections.Generic;

using BaseCommonLibrary;

using Chart.OpenGL;
using ZENDALOR;

namespace Visualization.OpenGL
{
    /// <summary>
    /// Отрисовка зоны AirspaceVolume (Chart.OpenGL): залитый многоугольник границы (или круга),
    /// открытой или закрытой в зависимости от ограничений.
    /// </summary>
    public class AirspaceVolumeVisualizer : PolylineVisualizer
    {
        /// <summary>
        /// Number of segments a circular volume is drawn with.
        /// </summary>
        private const int CircleSegments = 72;

        private AirspaceVolume _airspaceVolume;
        private AirspaceVolumeStyle _volumeStyle;
        /// <summary>
        /// Starts false, so a volume is drawn with its open style until RestrictionsManager reports
        /// it closed.
        /// </summary>
        private bool _isClosed = false;

        #region Init

        /// <summary>
        /// Volumes are background items drawn as closed, filled polygons.
        /// </summary>
        public AirspaceVolumeVisualizer()
        {
            SetIsBackground(true, false);
            SetCanBePolygon(true, false);
        }

        #endregion //Init

        #region Properties

        public override object TargetObject
        {
            get { return _airspaceVolume; }
        }

        public override void ExecuteResetTargetObject()
        {
            AirspaceVolume = null;
        }

        /// <summary>
        /// Стиль зоны по её типу (из MapChartStyle.MapChart.Volumes).
        /// </summary>
        public AirspaceVolumeStyle VolumeStyle
        {
            get { return _volumeStyle; }
        }

        public bool IsClosed
        {
            get { return _isClosed; }
        }

        public AirspaceVolume AirspaceVolume
        {
            get { return _airspaceVolume; }
            set
            {
                // Assigning the same instance is ignored. Otherwise the old volume is unregistered
                // before the swap, and the new one is registered only after its closed state and
                // style are set. With null, SetStyle returns at once, and the closed flag, group
                // and style keep their previous values.
                if (!ReferenceEquals(_airspaceVolume, value))
                {
                    UnregisterInnerObject(_airspaceVolume);

                    _airspaceVolume = value;

                    if (!ReferenceEquals(null, _airspaceVolume))
                    {
                        _isClosed = RestrictionsManager.IsClosed(_airspaceVolume, Manager.CurrentUTCTime);
                        // Volumes are grouped by type, as the map window's layer tree names them.
                        GroupName = _airspaceVolume.Type.ToString();
                    }

                    SetStyle(true);

                    RegisterInnerObject(_airspaceVolume);

                    RaisePropertyChangedEvent("AirspaceVolume");
                }
            }
        }

        public void SetAirspaceVolume(AirspaceVolume airspaceVolume, bool raisePropertyChangedEvent = false)
        {
            // One update block for the assignment; the event is raised only on request.
            BeginUpdate();

            AirspaceVolume = airspaceVolume;

            EndUpdate(false);

            if (raisePropertyChangedEvent)
            {
                RaisePropertyChangedEvent("AirspaceVolume");
            }
        }

        public override bool Visible
        {
            get
            {
                if (ReferenceEquals(null, _airspaceVolume))
                {
                    return base.Visible;
                }
                // A volume hidden by ShowOnChart stays hidden whatever base.Visible says; without
                // a volume only the base flag counts.
                return base.Visible && _airspaceVolume.ShowOnChart;
            }
            set
            {
                base.Visible = value;
            }
        }

        #endregion //Properties

        #region Style

        public override void SetStyle(bool raisePropertyChangedEvent = true)
        {
            if (ReferenceEquals(null, _airspaceVolume))
            {
                return;
            }

            // The style set is looked up again on every call, so a change in MapChartStyle is
            // picked up the next time the style is set.
            _volumeStyle = GetVolumeStyle(_airspaceVolume.Type);

            // Both pens come from the same type style; only _isClosed decides which one is used.
            PolylineStyle value = _isClosed ? _volumeStyle.ClosedStyle : _volumeStyle.OpenStyle;

            // The caller's flag picks either the Style property or the two-argument SetStyle with
            // false; UpdateRestriction takes the latter path.
            if (raisePropertyChangedEvent)
            {
                Style = value;
            }
            else
            {
                SetStyle(value, false);
            }
        }

        /// <summary>
        /// Types without a style of their own are drawn with the Default style.
        /// </summary>
        public static AirspaceVolumeStyle GetVolumeStyle(VolumeType type)
        {
            MapChartStyle.VolumesStyles styles = MapChartStyle.MapChart.Volumes;
            switch (type)
            {
                case VolumeType.State: return styles.State;
                case VolumeType.ZC: return styles.ZC;
                case VolumeType.SubZC: return styles.SubZC;
                case VolumeType.FIR: return styles.FIR;
                case VolumeType.Sector: return styles.Sector;
                case VolumeType.Subsector: return styles.Subsector;
                case VolumeType.AirportSpace: return styles.AirportSpace;
                case VolumeType.RestrictedZone: return styles.RestrictedZone;
                // Several types share one style: the three LCP kinds use LCP, and SpaceC and
                // AirspaceVolumeSpaceC both use SpaceC.
                case VolumeType.LCP:
                case VolumeType.LCP4:
                case VolumeType.LCP9: return styles.LCP;
                case VolumeType.RAR: return styles.RAR;
                case VolumeType.Meteo: return styles.Meteo;
                case VolumeType.ConstraintsZone: return styles.ConstraintsZone;
                case VolumeType.DangerousZone: return styles.DangerousZone;
                case VolumeType.SpaceA: return styles.SpaceA;
                case VolumeType.SpaceC:
                case VolumeType.AirspaceVolumeSpaceC: return styles.SpaceC;
                case VolumeType.AirspaceVolumeSpaceG: return styles.SpaceG;
                case VolumeType.KDPMVL: return styles.KDPMVL;
                case VolumeType.StateBorderSpace: return styles.StateBorderSpace;
                case VolumeType.MilitarySpace: return styles.MilitarySpace;
                case VolumeType.TrainingZone: return styles.TrainingZone;
                case VolumeType.Notification: return styles.Notification;
                case VolumeType.TempRestriction: return styles.TempRestriction;
                case VolumeType.LocalRestriction: return styles.LocalRestriction;
                default: return styles.Default;
            }
        }

        #endregion //Style

        #region Update

        protected override void UpdatePaintData()
        {
            // Points are rebuilt from scratch each time; with no volume the list stays empty.
            Points.List.Clear();

            if (ReferenceEquals(null, _airspaceVolume))
            {
                return;
            }

            // A circle is drawn as a closed ring of points around its center; any other volume
            // by its border, closed here if it is not already.
            if (_airspaceVolume.IsCircle)
            {
                Coordinate center = _airspaceVolume.Center;
                double radius = _airspaceVolume.Radius;
                // The loop runs CircleSegments + 1 times, and i % CircleSegments brings the last
                // angle back to 0. With 72 segments the step is 5 degrees, and point 72 repeats
                // point 0 exactly, closing the ring with 73 points.
                for (int i = 0; i <= CircleSegments; i++)
                {
                    double a = 2 * Math.PI * (i % CircleSegments) / CircleSegments;
                    Points.List.Add(new PointF((float)(center.X + radius * Math.Cos(a)), (float)(center.Y + radius * Math.Sin(a))));
                }
            }
            else if (!ReferenceEquals(null, _airspaceVolume.Border) && _airspaceVolume.Border.Count > 1)
            {
                // Only borders with at least two points get here. For a square A, B, C, D the ring
                // becomes A, B, C, D, A, while a border that already ends on A is left as it is.
                Points.List.AddRange(ZENDALOR.Map.CoordinatesToPointsF(_airspaceVolume.Border.List));
                if (Points.List[0] != Points.List[Points.List.Count - 1])
                {
                    Points.List.Add(Points.List[0]);
                }
            }

            // The closed state is refreshed on each rebuild, so a restriction that began or ended
            // since the last update switches the pen here.
            UpdateRestriction(Manager.CurrentUTCTime);
        }

        /// <summary>
        /// Returns true when the volume's closed state at the given time differs from the one
        /// drawn; the style is then switched between open and closed.
        /// </summary>
        public bool UpdateRestriction(DateTime time)
        {
            if (ReferenceEquals(null, _airspaceVolume))
            {
                return false;
            }

            bool isClosed = RestrictionsManager.IsClosed(_airspaceVolume, time);
            // An unchanged state leaves the style alone and returns false, so repeated calls with
            // the same time cost only the restriction check.
            if (isClosed != _isClosed)
            {
                _isClosed = isClosed;
                SetStyle(false);
                return true;
            }
            return false;
        }

        #endregion //Update
    }//AirspaceVolumeVisualizer
}

/*
 * Draws one meteo grid cell as a polygon built from the cell's coordinates, with a caption at its
 * upper-left corner showing the cell's state. Setting MeteoCell re-registers the cell and its
 * corner as inner objects, applies the shared cell style and sets the group. UpdatePaintData
 * rebuilds the outline and hint. UpdateChilds creates the caption once and then keeps its
 * position, text and style current. The caption uses the normal caption style while the cell is
 * actual and the outdated style otherwise.
 */
using System.Collections.Generic;
using System.Drawing;
using Chart.OpenGL;
using ZENDALOR;
using Meteo;
using System.Windows.Forms;
using BaseCommonLibrary;

namespace Visualization.OpenGL
{
    public class MeteoGridCellVisualizer : PolylineVisualizer
    {
        private MeteoGridCell _meteoCell;
        /// <summary>
        /// Created on the first UpdateChilds with a cell; later calls only refresh it.
        /// </summary>
        private CaptionVisualizer _captionVisualizer;

        /// <summary>
        /// Drawn as a selectable, filled background polygon with a hint.
        /// </summary>
        public MeteoGridCellVisualizer()
        {
            SetIsBackground(true);
            SetCanBePolygon(true);
            SetCanSelect(true);
            SetShowHint(true);
        }

        #region Specific

        /// <summary>
        /// Reads the current style as a MeteoGridCellStyle, which supplies both caption styles used
        /// in UpdateChilds.
        /// </summary>
        public MeteoGridCellStyle Style
        {
            get
            {
                return (MeteoGridCellStyle)_style;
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
                return _meteoCell;
            }
        }

        public override void ExecuteResetTargetObject()
        {
            MeteoCell = null;
        }

        public MeteoGridCell MeteoCell
        {
            get
            {
                return _meteoCell;
            }
            set
            {
                // The old cell's corner is unregistered before the cell itself, and the new cell
                // is registered before its corner, so both objects are registered together.
                if (_meteoCell != value)
                {
                    if (!ReferenceEquals(null, _meteoCell))
                    {
                        UnregisterInnerObject(_meteoCell.LeftUpCorner);
                    }
                    UnregisterInnerObject(_meteoCell);
                    _meteoCell = value;
                    SetStyle();

                    RegisterInnerObject(_meteoCell);
                    if (!ReferenceEquals(null, _meteoCell))
                    {
                        RegisterInnerObject(_meteoCell.LeftUpCorner); 
                    }

                    // All grid cells share one group, and their captions share
                    // "Метеосетка[Captions]", so outlines and labels can be toggled separately.
                    SetGroupName("Метеосетка");
                    RaisePropertyChangedEvent("MeteoCell");
                }
            }
        }

        /// <summary>
        /// Визуализатор подписи ячейки метеосетки 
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
        public void SetMeteoCell(MeteoGridCell meteoCell, bool raisePropertyChangedEvent = false)
        {
            BeginUpdate();

            MeteoCell = meteoCell;

            EndUpdate(false);

            // запускаем событие ручками, т.к. событие генерируется только при непосредственной установке свойства MeteoCell
            if (raisePropertyChangedEvent)
            {
                RaisePropertyChangedEvent("MeteoCell");
            }
        }
        #endregion
        #region SetStyle

        /// <summary>
        /// Applies the single shared cell style from the map chart style to every grid cell.
        /// </summary>
        public override void SetStyle(bool raisePropertyChangedEvent = true)
        {
            var style = MapChartStyle.MapChart.Volumes.Cell;
            if (raisePropertyChangedEvent)
            {
                Style = style;                
            }
            else
            {
                SetStyle(style);
            }
        }

        #endregion
        #region UpdatePaintData

        protected override void UpdatePaintData()
        {
            // Cleared first, so a null cell leaves no outline behind.
            Points.List.Clear();
            if (object.ReferenceEquals(null, _meteoCell))
            {
                return;
            }

            // The outline comes straight from the cell's coordinate list, converted to points by
            // the map.
            Points.List.AddRange(ZENDALOR.Map.CoordinatesToPointsF(_meteoCell.GetCoordinates()));
            SetHint(_meteoCell.GetStateString());
        }

        #endregion
        #region UpdateChilds

        /// <summary>
        /// With no cell, this returns before the caption is created.
        /// </summary>
        protected override void UpdateChilds()
        {            
            #region TextVisualizer

            if (object.ReferenceEquals(null, _meteoCell))
            {
                return;
            }

            // The caption anchor is the cell's upper-left corner, converted from latitude and
            // longitude to map coordinates.
            Coordinate coord = Coordinate.FromGeographical(_meteoCell.LeftUpCorner.Latitude, _meteoCell.LeftUpCorner.Longitude);
            if (ReferenceEquals(null, _captionVisualizer))
            {
                // The caption is created once; its position follows the corner on every update.
                Childs.Add(_captionVisualizer = new CaptionVisualizer()
                {
                    IsBackground = true,
                    CanSelect = false,
                    ZoomIndependent = true,
                    Alignment = ContentAlignment.TopLeft,
                    GroupName = "Метеосетка[Captions]",
                    Point = new ChartPoint(ChartUnit.Source, coord.X, coord.Y, 1, 0, 0),
                    Shift = new ChartPoint(ChartUnit.Independent, 10, 5, 1, 0, 0),
                    Padding = new Padding(0),
                    Owner = this,
                });
            }
            _captionVisualizer.BeginUpdate();            
            // The anchor is re-set on every update, so the caption follows the corner if the cell
            // moves.
            _captionVisualizer.Point = new ChartPoint(ChartUnit.Source, coord.X, coord.Y, 1, 0, 0);
            _captionVisualizer.Text = _meteoCell.GetStateString();
            // Non-actual cells switch to OutdatedCaptionStyle, so stale data looks different at a
            // glance.
            _captionVisualizer.Style = (_meteoCell.IsActual ? Style.CaptionStyle : Style.OutdatedCaptionStyle);
            _captionVisualizer.EndUpdate(false);

            #endregion
        }

        #endregion
    }
}

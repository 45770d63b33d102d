/*
 * Draws the wind at one meteo cell as a small closed triangle pointing along the wind vector. The
 * target is a pair of the cell's coordinate and its meteo data. Setting MeteoCell applies the
 * shared cell style and group. UpdatePaintData rebuilds the triangle from the U and V components,
 * scaled so that 30 m/s maps to 70 px, and puts the cell's text in the hint.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Chart.OpenGL;
using BaseCommonLibrary;
using ZENDALOR;
using Meteo;

namespace Visualization.OpenGL
{
    public class MeteoCellDataVisualizer : PolylineVisualizer
    {
        /// <summary>
        /// Pair of the cell's map coordinate (Item1) and its meteo values (Item2); null means
        /// nothing is drawn.
        /// </summary>
        private Tuple<Coordinate, BaseMeteoCell> _meteoCell;
        #region Параметры 

        /// <summary>
        /// Максимальная скорость ветра, для которой график рисуется честно
        /// </summary>
        private static double _maxV = 30; // м/c
        /// <summary>
        /// Speeds above these values are not clamped, so stronger winds give arrows longer than 70
        /// px.
        /// </summary>
        private static double _maxU = 30;  // м/c

        /// <summary>
        /// Максимальная длина стрелочек на графике в пикселях
        /// </summary>
        private static double _maxLenght = 70; // пиксели

        #endregion

        /// <summary>
        /// Drawn as a selectable, filled background polygon with a hint.
        /// </summary>
        public MeteoCellDataVisualizer()
        {
            SetIsBackground(true);
            SetCanBePolygon(true);
            SetCanSelect(true);
            SetShowHint(true);
        }

        #region Specific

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

        public Tuple<Coordinate, BaseMeteoCell> MeteoCell
        {
            get
            {
                return _meteoCell;
            }
            set
            {
                // Only a real change restyles, sets the group and notifies.
                if (_meteoCell != value)
                {
                    _meteoCell = value;
                    SetStyle();
                    SetGroupName("Метеосетка[Captions]");
                    RaisePropertyChangedEvent("MeteoCell");
                }
            }
        }

        /// <summary>
        /// Wraps the assignment in an update batch; EndUpdate(false) is then called with false as
        /// its argument.
        /// </summary>
        public void SetMeteoCell(Tuple<Coordinate, BaseMeteoCell> meteoCell, bool raisePropertyChangedEvent = false)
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
        /// Every cell uses the one shared cell style from the map chart style.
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
            base.UpdatePaintData();

            // Points are cleared first, so a missing chart or cell leaves an empty shape rather
            // than a stale arrow.
            Points.List.Clear();
            if (object.ReferenceEquals(null, Chart))
            {
                return;
            }
            if (object.ReferenceEquals(null, _meteoCell))
            {
                return;
            }

            PointsUnits = ChartUnit.Chart100; // the points below are chart values (AxisX/AxisY.ValueToChart)
            var coord = _meteoCell.Item1;
            var meteoCell = _meteoCell.Item2;

            // The triangle's base point is the cell coordinate converted to chart values on both
            // axes.
            double bX = AxisX.ValueToChart(coord.X);
            double bY = AxisY.ValueToChart(coord.Y);

            // U is mapped to the X offset and V to the Y offset, e.g. V=15 m/s gives py=35 px; the
            // chart's Y axis grows downward, so a northward V is subtracted.
            double py = _maxLenght * (meteoCell.V / _maxV); 
            double px = _maxLenght * (meteoCell.U / _maxU);
            // Arrow length in chart units, e.g. px=30 and py=40 give 50.
            double pl = Math.Sqrt(py * py + px * px);
            Line line = Line.LineFromTwoPoints(new PointD(bX, bY), new PointD(bX + px, bY - py));
            // The perpendicular through the base point carries the triangle's two base corners.
            Line pline = Line.GetPerpendicularLine(line, new PointD(bX, bY));
            // Half-width of the base is one seventh of the arrow length, e.g. 50 gives about 7.1,
            // so the triangle keeps its shape at any speed.
            double d = pl / 7;
            var points = Line.GetPointsByDistance(pline, new PointD(bX, bY), d);            
            Points.List.Add(points[0].GetPointF());
            // The tip is the base point moved by the scaled wind vector.
            Points.List.Add(new PointF((float)(bX + px), (float)(bY - py)));
            Points.List.Add(points[1].GetPointF());
            // Repeating the first corner closes the outline into a triangle.
            Points.List.Add(points[0].GetPointF());
            string text = meteoCell.ToString();
            SetHint(text);
        }

        #endregion
    }
}

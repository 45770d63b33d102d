/*
 * Holds one route point with the time, distance and time interval attached to it. SectorInfo uses
 * it for a sector's entry and exit points. All values are plain get/set storage with no checks.
 */
using System;
using System.Xml.Serialization;

namespace ZENDALOR
{
    public class PointInfo
    {
        #region private quiz
        private Coordinate _point;
        private double _distance;
        private DateTime _time;
        private TimeSpan _timeSpan;
        #endregion //private quiz

        public PointInfo(Coordinate point)
        {
            _point = point;
        }

        #region Properties
        /// <summary>
        /// Точка
        /// </summary>
        public Coordinate Point
        {
            get { return _point; }
            set { _point = value; }
        }
        /// <summary>
        /// Время
        /// </summary>
        public DateTime Time
        {
            get { return _time; }
            set { _time = value; }
        }
        /// <summary>
        /// Расстояние
        /// </summary>
        public double Distance
        {
            get { return _distance; }
            set { _distance = value; }
        }
        /// <summary>
        /// Интервал времени
        /// </summary>
        public TimeSpan TimeSpan
        {
            get { return _timeSpan; }
            set { _timeSpan = value; }
        }
        #endregion //Properties

        public override string ToString()
        {
            // A null point yields an empty string instead of throwing, so a PointInfo without a
            // point prints as empty text.
            if (!object.ReferenceEquals(null, _point))
            {
                return _point.ToString();
            }
            return "";
        }
    }
}

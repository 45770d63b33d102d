/*
 * Plain data holder for one wind-correction record: a segment from Begin to End, an altitude, U
 * and V values, a start and end date, and a correction value.
 */
using System;

namespace ZENDALOR
{
    public class WindCorrection
    {
        private Coordinate _begin;
        public Coordinate Begin
        {
            get { return _begin; }
            set { _begin = value; }
        }
        /// <summary>
        /// Starts at double.MinValue, not 0, until a value is assigned.
        /// </summary>
        double _correction = double.MinValue;
        public double Correction
        {
            get { return _correction; }
            set { _correction = value; }
        }
        public Coordinate End { get; set; }
        public double Altitude { get; set; }
        public double U { get; set; }
        public double V { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public WindCorrection() { }
    }

}

/*
 * Extends an airway segment with optional arc geometry: a flag marking it as an arc, plus centre,
 * radius, and start and end angles. All are plain get/set fields with no validation and no change
 * events.
 */
using BaseCommonLibrary;

namespace ZENDALOR
{
    public class SidStarSegment : AirwaySegment
    {
        private bool _isArc;
        private Coordinate _center;
        private double _radius;
        private double _alphaFrom;
        private double _alphaTo;

        public bool IsArc { get => this._isArc; set => this._isArc = value; }

        public Coordinate Center { get => this._center; set => this._center = value; }

        public double Radius { get => this._radius; set => this._radius = value; }

        public double AlphaFrom { get => this._alphaFrom; set => this._alphaFrom = value; }

        public double AlphaTo { get => this._alphaTo; set => this._alphaTo = value; }

    }
}

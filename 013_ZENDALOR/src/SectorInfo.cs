/*
 * Describes one airspace volume on a route: the volume, the PointInfo where the route enters and
 * leaves it, the entry altitude, and the wanted exit altitude. SectorsSequence.CalcDesireAltitudes
 * fills the exit altitude from the next sector's entry altitude.
 */
using System.Xml.Serialization;

namespace ZENDALOR
{
    public class SectorInfo
    {
        #region private quiz
        private AirspaceVolume _volume;
        private PointInfo _pointIn;
        private PointInfo _pointOut;
        private double _inAltitude;
        private double _desireOutAltitude;
        #endregion //private quiz

        public SectorInfo(AirspaceVolume volume)
        {
            _volume = volume;
        }


        #region Properties
        public AirspaceVolume Volume
        {
            get { return _volume; }
            set { _volume = value; }
        }
        public PointInfo PointIn
        {
            get { return _pointIn; }
            set { _pointIn = value; }
        }
        public PointInfo PointOut
        {
            get { return _pointOut; }
            set { _pointOut = value; }
        }
        public double InAltitude
        {
            get { return _inAltitude; }
            set { _inAltitude = value; }
        }
        public double DesireOutAltitude
        {
            get { return _desireOutAltitude; }
            set { _desireOutAltitude = value; }
        }
        #endregion //Properties

        public override string ToString()
        {
            // A sector without a volume prints as empty text, which SectorsSequence.ToString then
            // joins as an empty part between dashes.
            if (!object.ReferenceEquals(null, _volume))
            {
                return _volume.ToString();
            }
            return "";
        }
    }
}

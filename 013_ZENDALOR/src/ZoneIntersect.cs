/*
 * Describes one flight's pass through an airspace volume: the entrance and exit moments, and
 * whether the crossing is a conflict because the zone is closed during it. The public constructor
 * does all the computation. The serialization constructor and GetObjectData store the same five
 * fields under short keys.
 */
using System;
using BaseCommonLibrary;
using System.Runtime.Serialization;

namespace ZENDALOR
{
    [Serializable]
    public class ZoneIntersect : ISerializable
    {
        protected FlightMoment _entrance,
            _exit;
        protected AirspaceVolume _zone;

        protected FlightMoment _conflict;
        protected bool _isConflict;

        protected ZoneIntersect()
        {
        }

        public ZoneIntersect(FlightMoment entrance, FlightMoment exit, AirspaceVolume zone)
        {
            // If either moment is null, the object stays empty: no zone, no moments and no
            // conflict.
            if (ReferenceEquals(null, entrance) || ReferenceEquals(null, exit))
                return;

            // Ensures Entrance is never later than Exit before anything else uses them.
            if (entrance.Time > exit.Time)
                Utils.Swap<FlightMoment>(ref entrance, ref exit);

            _entrance = entrance;
            _exit = exit;
            _zone = zone;

            double eqlAltitudeB = 0.0,
                eqlAltitudeE = 0.0;
            // If the zone's bottom-top band and the two moments' altitudes do not overlap, the
            // crossing is not a conflict. Otherwise eqlAltitudeB and eqlAltitudeE receive the
            // altitudes used below.
            if (!Utils.LengthIntersect(_zone.Bottom, _zone.Top, _entrance.Altitude, _exit.Altitude, ref eqlAltitudeB, ref eqlAltitudeE))
                return;

            // Only a zone that RestrictionsManager reports closed during the entry-exit time span
            // produces a conflict.
            if (RestrictionsManager.IsClosed(
                zone, entrance.Time, exit.Time))
            {
                FlightPart flightPart = _entrance.Flight.GetFlightPart(_entrance.Time);
                // On a climbing or descending flight part, the moment is moved to where the flight
                // reaches the overlap altitude; on a level part the original moment is kept.
                if (flightPart.First.Altitude != flightPart.Second.Altitude)
                    _entrance = flightPart.ExtrapolateByAltitude(eqlAltitudeB);
                flightPart = _exit.Flight.GetFlightPart(_exit.Time);
                if (flightPart.First.Altitude != flightPart.Second.Altitude)
                    _exit = flightPart.ExtrapolateByAltitude(eqlAltitudeE);

                _isConflict = true;
                // The conflict moment is the entrance, after any adjustment above.
                _conflict = _entrance;
            }
        }

        protected ZoneIntersect(SerializationInfo info, StreamingContext context) // Desserialize
        {
            // Keys "a" to "e" must match GetObjectData; changing either side breaks data that is
            // already serialized.
            _entrance = (FlightMoment)info.GetValue("a", typeof(FlightMoment));
            _exit = (FlightMoment)info.GetValue("b", typeof(FlightMoment));

            _zone = (AirspaceVolume)info.GetValue("c", typeof(AirspaceVolume));

            _conflict = (FlightMoment)info.GetValue("d", typeof(FlightMoment));
            _isConflict = (bool)info.GetValue("e", typeof(bool));
        }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context) // Serialize
        {
            info.AddValue("a", _entrance);
            info.AddValue("b", _exit);

            info.AddValue("c", _zone);

            info.AddValue("d", _conflict);
            info.AddValue("e", _isConflict);
        }

        
        [OnDeserialized]
        protected void OnDeserializedMethod(StreamingContext context)
        {
        }

        public FlightMoment Entrance
        {
            get
            {
                return _entrance;
            }
        }

        public FlightMoment Exit
        {
            get
            {
                return _exit;
            }
        }

        public AirspaceVolume Zone
        {
            get
            {
                return _zone;
            }
            set
            {
                _zone = value;
            }
        }

        public bool IsConflict()
        {
            return _isConflict;
        }

        public FlightMoment GetConflictMoment()
        {
            // Null unless the constructor found a conflict.
            if (!_isConflict)
                return null;
            return _conflict;
        }
    }
}

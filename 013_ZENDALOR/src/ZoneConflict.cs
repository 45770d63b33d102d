/*
 * A Conflict between a flight and one zone object, built either from a flight moment or from a
 * ZoneIntersect. The zone's text is appended to the base key. Equality, hashing and participant
 * checks compare the zone by reference, so two conflicts match only when they refer to the same
 * zone instance.
 */
using System;
using BaseCommonLibrary;

namespace ZENDALOR
{
    public class ZoneConflict : Conflict
    {
        protected object _conflictZone;
        protected double _distanceOut;
        protected double _timeOut;

		#region Constructors
		/// <summary>
		/// Passes a clone of the moment to the base class and stores a clone of its point. The
		/// conflict starts inactive, with _prevTime taken from _ETO.
		/// </summary>
		public ZoneConflict(FlightMoment Moment, object Zone) : base((FlightMoment)Moment.Clone()) 
        {
            _point = (Coordinate)Moment.Point.Clone();
            _key += Zone.ToString();
			_conflictZone = Zone;
			_active = false;
            _prevTime = _ETO;
			Update();
		}
        /// <summary>
        /// Needs an intersect whose IsConflict is true. Otherwise GetConflictMoment returns null,
        /// and Moment.Clone() in the chained constructor throws NullReferenceException.
        /// </summary>
        public ZoneConflict(ZoneIntersect zi)
            : this(zi.GetConflictMoment(), zi.Zone)
        {
            _distanceOut = zi.Exit.Distance;
        }
		#endregion

        private FlightPoint _lastAssignObject;
        public override void Assign(FlightPoint other)
        {
            _lastAssignObject = other;
            base.Assign(other);
        }

		#region Public Properties
        public double DistanceOut
        {
            get
            {
                return _distanceOut;
            }
        }

        public double TimeOut
        {
            get
            {
                return _timeOut;
            }
        }

		public object ConflictZone {
			get {
				return _conflictZone;
			}
		}

        public FlightPoint LastAssignObject
        {
            get
            {
                return _lastAssignObject;
            }
        }
		#endregion
        public void Update(FlightMoment flightMoment)
        {
            // Moments more than 30 s after the estimated time are ignored. For example, with _ETO
            // at 12:00:00, a moment at 12:00:31 is dropped while one at 12:00:30 is applied.
            if (_ETO + TimeSpan.FromSeconds(30.0) < flightMoment.Time)
                    return;
            
            Assign(flightMoment);
            _point = (Coordinate)flightMoment.Point.Clone();
            // Marks the conflict actual once the new moment and point have been taken.
            _actual = true;
            Update();
        }
		#region Private
		
		protected void Update()
        {
        }

		#endregion

		#region Интерфейс
		public override bool HasParticipants(Flight Flight, object Object) 
        {
            // Requires the very same zone instance, not an equal one, before asking the base
            // class.
            return ReferenceEquals(Object, _conflictZone) && base.HasParticipants(Flight, Object);
		}

        public override bool Equals(object Other)
        {
            if (!(Other is ZoneConflict))
            {
                return false;
            }
            return	_conflictZone == (Other as ZoneConflict)._conflictZone && base.Equals(Other);
		}
		public override int GetHashCode() 
        {
            // Consistent with Equals, because equal conflicts share both the zone reference and
            // the base part.
            return _conflictZone.GetHashCode() ^ base.GetHashCode();
        }
		#endregion 
	}
}

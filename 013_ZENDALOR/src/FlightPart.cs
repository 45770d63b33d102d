/*
 * Models one leg of a flight plan between two FlightPoints. It caches length and azimuths, derives
 * leg times from speeds, and interpolates position, time, altitude, speed and distance along the
 * leg. Most methods compute a fraction k, which is 0 at First and 1 at Second, and apply it
 * linearly to each endpoint value. Values of k outside 0..1 extrapolate past the ends. Splitting
 * and trimming build new parts that share the owner. Equality ignores direction. Validation checks
 * the flight level against the direction of travel.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace ZENDALOR{
	[Serializable()]
	public class FlightPart: BaseCommonLibrary.BaseBeginEndUpdateClass{
		protected bool	_altitudeConflict;
		protected FlightPoint	_begin;
		protected FlightPoint	_end;
		protected FlightPlan	_owner;
		/// <summary>
		/// Length and both azimuths use 0 to mean "not computed yet".
		/// </summary>
		protected double		_directTrueAzimuth;
		protected double		_directMagneticAzimuth;
		protected double		_length;

        public FlightPart() : base() {
        }

		/// <summary>
		/// Plain construction assigns fields directly and raises no change event.
		/// </summary>
		public FlightPart(FlightPlan Owner, FlightPoint First, FlightPoint Second){
			this._owner = Owner;
			this._begin = First; this._end = Second;
		}

		/// <summary>
		/// Only the two endpoints are stored, under the keys "w" and "x"; owner, Field, conflict
		/// flag and caches keep their defaults after deserialization.
		/// </summary>
		protected FlightPart(SerializationInfo info, StreamingContext context) : base(info, context) {
			this._begin = (FlightPoint) info.GetValue("w", typeof( FlightPoint));
			this._end = (FlightPoint) info.GetValue("x", typeof( FlightPoint));
		}

		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context) {
			base.GetObjectData(info, context);
			info.AddValue("w", this._begin);
			info.AddValue("x", this._end);
		}

		[OnDeserialized()] 
		protected void OnDeserializedMethod(StreamingContext context) {
		}

		public bool AltitudeConflict{ get { return _altitudeConflict; } set { _altitudeConflict = value; } }

		/// <summary>
		/// Replacing an endpoint under the lock clears the cached length and azimuths so they are
		/// recomputed on the next read, then raises a change.
		/// </summary>
		public FlightPoint First{get{
                lock (this) {
                    return _begin;
                }
                }
                set {
                    lock (this) {
				_begin    = value;
				_length	= 0;
				_directTrueAzimuth = 0; _directMagneticAzimuth = 0;
				RaiseChangedEvent();
			}
		}
        }
		
		public FlightPoint Second{get{
                lock (this) {
                    return _end;
                }
                }
                set {
                    lock (this) {
				_end	= value;
				_length	= 0;
				_directTrueAzimuth = 0; _directMagneticAzimuth = 0;
				RaiseChangedEvent();
			}
		}
        }	
		
		/// <summary>
		/// The getter computes the distance lazily; a truly zero-length part is recomputed on every
		/// read. The setter raises PropertyChanged only for a new value.
		/// </summary>
		public double Length { 
			get { 
				if(_length == 0){
					_length = Coordinate.DistanceBetween(_begin, _end);
				}
				return _length; } 
			set { 
				if(_length != value){
					_length = value; 
					RaisePropertyChangedEvent("Length");
				}
			}
		}

        public Flight Flight{get { return _owner.Owner; }}

		/// <summary>
		/// A part counts as cruise when both ends share the same altitude.
		/// </summary>
		public bool IsCruiserPart { get { return First.Altitude == Second.Altitude; } }
		
		public DateTime EnterTime{ get { return _begin.AccurateOffTime; } }
		
		public DateTime ExitTime{ get { return _end.AccurateTime; } }

        public double DirectTrueAzimuth {
            get {
                // The azimuth is computed only when not cached and the ends differ, so a part
                // whose ends are the same point reports 0.
                if(_directTrueAzimuth == 0 && _begin.Point != _end.Point) _directTrueAzimuth = Coordinate.ComputeAzimuth(_begin, _end);
                return _directTrueAzimuth;
            }
            set {
                if (_directTrueAzimuth != value) {
                    _directTrueAzimuth = value;
                    RaisePropertyChangedEvent("DirectTrueAzimuth");
                }                
            }
        }

        public double DirectMagneticAzimuth
        {
            get
            {
                if (_directMagneticAzimuth == 0 && _begin.Point != _end.Point) _directMagneticAzimuth = Coordinate.ComputeMagneticAzimuth(_begin, _end);
                return _directMagneticAzimuth;
            }
            set
            {
                if (_directMagneticAzimuth != value)
                {
                    _directMagneticAzimuth = value;
                    RaisePropertyChangedEvent("DirectMagneticAzimuth");
                }
            }
        }

        public Field Field { get; set; }

		/// <summary>
		/// Divides the distance by the average of the end speeds, written as distance/(sum)*2; e.g.
		/// distances 100 and 300 with speeds 400 and 600 give 200/1000*2 = 0.4 h = 24 min. It
		/// writes Second.Time, except when the speed sum is 0, where First.Time is returned
		/// unchanged.
		/// </summary>
		public DateTime CalculatePartTime() {
			if (First.Speed + Second.Speed == 0) return First.Time;
			Second.Time = First.Time + TimeSpan.FromHours((Second.Distance - First.Distance) / (First.Speed + Second.Speed) * 2);
			return Second.Time;
		}

        /// <summary>
        /// The correction is added to the average speed, e.g. speeds 400 and 600 with correction
        /// -100 give 400, so 200 distance units take 0.5 h.
        /// </summary>
        public DateTime CalculatePartTime(double speedCorrection) {
            var averageSpeed = ((First.Speed + Second.Speed) / 2) + speedCorrection;
            if (averageSpeed == 0) return First.Time;
            Second.Time = First.Time + TimeSpan.FromHours((Second.Distance - First.Distance) / averageSpeed);
            return Second.Time;
        }
		
		/// <summary>
		/// The returned tail runs from p to the old Second; this part is cut to First-p through the
		/// setter, which resets caches and raises a change.
		/// </summary>
		public FlightPart Split(FlightPoint p) {
			FlightPart part = new FlightPart(this._owner, p, this.Second);
			this.Second = p;
			return part;
		}
		
		public FlightPoint Extrapolate(double distance) {
			FlightPoint target = new FlightPoint();
			// Distance is measured from First, e.g. Length 50 and distance 10 give k 0.2; the
			// stored Distance is the passed value, not First.Distance plus it.
			double k = distance / this.Length;
			target.Point.X = this._begin.Point.X + (this._end.Point.X - this._begin.Point.X) * k;
			target.Point.Y = this._begin.Point.Y + (this._end.Point.Y - this._begin.Point.Y) * k;
			target.Time = this.First.Time + (TimeSpan.FromSeconds((this.Second.Time - this.First.Time).TotalSeconds * k));
			target.Altitude = this.First.Altitude + (this.Second.Altitude - this.First.Altitude) * k;
			target.Speed = this.First.Speed + (this.Second.Speed - this.First.Speed) * k;
			target.Distance = distance;
			target.Field = Field;
			return target;
		}
		
		public FlightMoment ExtrapolateByAltitude(double Altitude) {
			// On a cruise part both altitudes are equal, so this double division yields infinity
			// or NaN instead of throwing.
			double k = (Altitude - this.First.Altitude) / (this.Second.Altitude - this.First.Altitude);
			return new FlightMoment(this, k);
		}

		public FlightPoint Extrapolate(DateTime Time){
			FlightPoint target = new FlightPoint();
            double k;
            // Example: First at 10:00, Second at 10:30, Time 10:06 gives k = 360/1800 = 0.2.
            k = (Time - this.First.Time).TotalSeconds / (this.Second.Time - this.First.Time).TotalSeconds;
            target.Point.X = this._begin.Point.X + (this._end.Point.X - this._begin.Point.X) * k;
            target.Point.Y = this._begin.Point.Y + (this._end.Point.Y - this._begin.Point.Y) * k;
			target.Time = Time;
            target.Altitude = this.First.Altitude + (this.Second.Altitude - this.First.Altitude) * k;
            target.Speed = this.First.Speed + (this.Second.Speed - this.First.Speed) * k;
			target.Distance = this.First.Distance + (this.Second.Distance - this.First.Distance) * k;
			target.Field = Field;
			return target;
		}

        /// <summary>
        /// Updates an existing point in place, leaving its Time, Distance and Field untouched.
        /// </summary>
        public void Extrapolate(ref FlightPoint position, DateTime T)
        {
            double k;
            k = (T - this.First.Time).TotalSeconds / (this.Second.Time - this.First.Time).TotalSeconds;
            position.Point.X = this._begin.Point.X + (this._end.Point.X - this._begin.Point.X) * k;
            position.Point.Y = this._begin.Point.Y + (this._end.Point.Y - this._begin.Point.Y) * k;
            position.Altitude = this.First.Altitude + (this.Second.Altitude - this.First.Altitude) * k;
            position.Speed = this.First.Speed + (this.Second.Speed - this.First.Speed) * k;
        }

		public double ExtrapolateDistance(DateTime Time){
            double k;
            k = (Time - this.First.Time).TotalSeconds / (this.Second.Time - this.First.Time).TotalSeconds;
			return this.First.Distance + (this.Second.Distance - this.First.Distance) * k;
		}

		public double ExtrapolateAltitude(DateTime Time){
            double k;
            k = (Time - this.First.Time).TotalSeconds / (this.Second.Time - this.First.Time).TotalSeconds;
			return this.First.Altitude + (this.Second.Altitude - this.First.Altitude) * k;
		}

		public FlightMoment ExtrapolateMoment(Coordinate Location){
			// The fraction comes from X; when its magnitude is under 0.1 it is recomputed from Y.
			double k = (Location.X - this._begin.Point.X) / (this._end.Point.X - this._begin.Point.X);
			if(Math.Abs(k) < 0.1){
				k = (Location.Y - this._begin.Point.Y) / (this._end.Point.Y - this._begin.Point.Y);
			}
			return new FlightMoment(this, k);
		}
        
		public FlightMoment ExtrapolateMoment(DateTime Time){
            double k;
            k = (Time - this.First.Time).TotalSeconds / (this.Second.Time - this.First.Time).TotalSeconds;
			// NaN, from a zero time span with Time equal to First.Time, becomes 0, so the moment
			// sits at First.
			return new FlightMoment(this, Double.IsNaN(k) ? 0 : k);
		}
		public FlightPoint ExtrapolatePoint(Coordinate Location){
			double k = (Location.X - this._begin.Point.X) / (this._end.Point.X - this._begin.Point.X);
			if(Math.Abs(k) < 0.1){
				k = (Location.Y - this._begin.Point.Y) / (this._end.Point.Y - this._begin.Point.Y);
			}
			// The point keeps the given Location exactly, and its distance is cumulative: Length*k
			// added to First.Distance.
			FlightPoint target = new FlightPoint(Location, Field);
			target.Distance = (this.Length * k) + this.First.Distance;
			target.Time = this.First.Time + TimeSpan.FromSeconds((this.Second.Time - this.First.Time).TotalSeconds * k);
			target.Altitude = this.First.Altitude + (this.Second.Altitude - this.First.Altitude) * k;
			target.Speed = this.First.Speed + (this.Second.Speed - this.First.Speed) * k;
			return target;
		}

        /// <summary>
        /// Endpoints that already match, compared as Coordinates in either order, are reused and
        /// the rest are interpolated; a reversed exact match returns this part unswapped.
        /// </summary>
        public FlightPart GetSubPart(Coordinate First, Coordinate Second){
			if((Coordinate)this._begin==First){
				if((Coordinate)this._end==Second){
					return this;
				}
				return TrimEnd(Second);

			} else if((Coordinate)this._end==First){
				if((Coordinate)this._begin==Second){
					return this;
				}
				return TrimBegin(Second);

			} else if((Coordinate)this._begin==Second){
				return TrimEnd(First);

			} else if((Coordinate)this._end==Second){
				return TrimBegin(First);

			} else {
				return 	Trim(First, Second);
			}
        }

        protected FlightPart Trim(Coordinate NewFirst, Coordinate NewSecond){
            return new FlightPart(this._owner, ExtrapolatePoint(NewFirst), ExtrapolatePoint(NewSecond));
        }

        protected FlightPart TrimBegin(Coordinate NewFirst){            
            return new FlightPart(this._owner, ExtrapolatePoint(NewFirst), Second);
        }

        protected FlightPart TrimEnd(Coordinate NewSecond){
            return new FlightPart(this._owner, First, ExtrapolatePoint(NewSecond));
        }

		/// <summary>
		/// Parts are equal in either direction; a point or coordinate equals a part when it matches
		/// one of its ends.
		/// </summary>
		public override bool Equals(object Other){
			if(Other is FlightPart){
				FlightPart o = (FlightPart)Other;
				return ((First == o.First) && (Second == o.Second)) || ((Second == o.First) && (First == o.Second));
			} else if(Other is FlightPoint){
				FlightPoint o = (FlightPoint)Other;
				return First.Equals(o) || Second.Equals(o);
			} else if(Other is Coordinate){
				Coordinate o = (Coordinate)Other;
				return o.Equals((Coordinate)First) || o.Equals((Coordinate)Second);
			} else {
				return base.Equals(Other);
			}
		}

		public override int GetHashCode(){
			// XOR is order-independent, so reversed parts that compare equal also hash equal.
			return _begin.GetHashCode() ^ _end.GetHashCode();
		}

		/// <summary>
		/// Swaps the fields directly, bypassing the setters: no change event is raised and cached
		/// values stay as they were.
		/// </summary>
		public void SwapEnds(){
			FlightPoint temp = this._begin;
			this._begin = this._end;
			this._end = temp;
		}

		/// <summary>
		/// The clone shares the same endpoint instances and owner.
		/// </summary>
		public override object Clone() {
			return new FlightPart(this._owner, this._begin, this._end);
		}

		public bool HitTest(Coordinate c) {
			// If the coordinate is either of the segment's ends, return true
			if(_begin == c || _end == c) return true;
            // The check passes when the detour through c adds at most the hit-test precision to
            // the part's length.
            return Coordinate.DistanceBetween(c, _begin) + Coordinate.DistanceBetween(c, _end) <= Length + AirwaySegment.HitTestPrecision;
		}

		public override string ToString() {
            return _begin + "-" + _end;
		}

		/// <summary>
		/// A part fails validation when its direction disagrees with the forward/backward property
		/// of the level built in feet from First.Altitude.
		/// </summary>
		public override BaseCommonLibrary.ValidateResult ExecuteValidate(bool raisePropertyChangedEvent) {
			AirwaySegment segment = GetAirwaySegmentByPoints(First, Second);
			PartDirection direction = GetDirection(First.Point, Second.Point, segment);

			if(direction != PartDirection.Both){
				Level level = new Level(AltitudeUnit.Feet, First.Altitude, false, false);
				if(level.ForwardDirection != (direction == PartDirection.Forward)){
					string errorText = string.Format("Нарушение правил эшелонирования на участке {0}-{1}", First, Second);
					return SetIsValidate(new BaseCommonLibrary.ValidateResult(false, errorText), raisePropertyChangedEvent);
				}
			}

			return base.ExecuteValidate(raisePropertyChangedEvent);
		}

        public static PartDirection GetDirection(Coordinate p1, Coordinate p2, AirwaySegment segment) {
            var azimuth = Coordinate.ComputeAzimuth(p1, p2);
            // Azimuth 90 gives Forward and 270 gives Backward; a Special airway segment inverts
            // the result.
            var direction = 0.0 <= azimuth && azimuth < 180.0 ? PartDirection.Forward : PartDirection.Backward;
		    if(ReferenceEquals(null, segment) == false && segment.Special) {
				direction = direction == PartDirection.Backward? PartDirection.Forward : PartDirection.Backward;
			}
			return direction;
        }


        /// <summary>
        /// point1's own segment wins. Otherwise every airway on the current map is searched for a
        /// part from point1 to point2 in that order, and the first match is returned, or null when
        /// there is none.
        /// </summary>
        public static AirwaySegment GetAirwaySegmentByPoints(FlightPoint point1, FlightPoint point2) {
            if(ReferenceEquals(null, point1))return null;
            if(ReferenceEquals(null, point1.Segment) == false) return point1.Segment;
			if(ReferenceEquals(null, point2))return null;
            var airways = Map.Current.Airways.FindAll(delegate(Airway a) {
                return ReferenceEquals(null, a.Parts.Find(p => p.Begin == point1.Point && p.End == point2.Point)) == false;
            });
            if(airways.Count == 0) return null;
            var parts = airways.ConvertAll<AirwaySegment>(delegate(Airway a) {
                return a.Parts.Find(p => p.Begin == point1.Point && p.End == point2.Point);
            });
            if(parts.Count == 0) return null;
            return parts[0];
        }
    }

}

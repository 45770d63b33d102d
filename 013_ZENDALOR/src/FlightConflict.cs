using System;
using Coordinates;

namespace ZENDALOR
{
	/// <summary>
	/// Конфликт между двумя рейсами.
	/// </summary>
	[Serializable]
	public class FlightConflict : Conflict
	{
		#region Fields

		protected FlightMoment _point2;
		protected readonly TimeSpan _grossTest = TimeSpan.FromMinutes(5);
		[NonSerialized]
		protected double _conflictSpan;
		protected SpecialPointPurpose _eliminatedBy;

		protected double _conflictNorm;

		#endregion //Fields

		#region Constructors
		public FlightConflict(Flight one, Flight two, Coordinate point, double distance)
			: base(one, point)
		{
			// Event settings are applied before the second point and distance are set.
			this.SetAllowRaiseEvents(true, false);
			this.SetAllowProcessInnerChangedEvents(false, false);
			this.SetRaisePropertyChangedEventsInEndUpdate(false, false);
			_point2 = new FlightMoment(two, point);
			// The conflict time is the time of the second flight at the point.
			_ETO = _point2.Time;
			_distance = distance;
		}
		#endregion //Constructors

		#region Properties

		public Flight Flight2
		{
			get { return _point2.Flight; }
		}

		public FlightMoment Point2
		{
			get
			{
				return _point2;
			}
		}

		#endregion //Properties

		public override void Recalc()
		{
			this.RaiseConflictChangedEvent(ConflictParameter.Recalculated);
		}

		/// <summary>
		/// Проверяет, прикреплен ли данный конфликт к заданному рейсу.
		/// </summary>
		/// <param name="Flight">Рейс, к которому выполняется проверка прикрепления.</param>
		/// <returns>Истину, если заданный рейс является одним из рейсов конфликта, иначе - ложь.</returns>
		public override bool HasFlight(Flight Flight)
		{
			return Flight == _flight || Flight == _point2.Flight;
		}
        /// <summary>
        /// Проверяет, являются ли заданные рейсы рейсами конфликта. Порядок рейсов не важен.
        /// </summary>
        /// <param name="F1">Первый рейс</param>
        /// <param name="F2">Второй рейс</param>
        /// <returns>Истину, если оба рейса входят в конфликт, иначе - ложь.</returns>
        public bool HasFlights(Flight F1, Flight F2)
        {
            // Either order matches, unlike Equals, which needs the order to match.
            return (_flight == F1 && _point2.Flight == F2) || (_flight == F2 && _point2.Flight == F1);
        }

		/// <summary>
		/// Сравнение в том смысле, что конфликт может возникнуть между рейсами в указанном порядке, но не наоборот.
		/// </summary>
		public override bool Equals(object Other)
		{
			// The second flight has to match as well, so swapping the two flights gives a conflict
			// that is not equal.
			if (!(Other is FlightConflict))
				return false;
			return Flight2 == (Other as FlightConflict).Flight2 && base.Equals(Other);
		}

		public override int GetHashCode()
		{
			// Built from the same parts Equals compares, so equal conflicts share a hash.
			return Flight2.GetHashCode() ^ base.GetHashCode();
		}
	}
}

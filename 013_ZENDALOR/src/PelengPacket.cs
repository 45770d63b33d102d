/*
 * Holds one decoded bearing: a channel number, three status flags, an azimuth and two service
 * markers, plus the local time the object was created. Value equality covers every field except
 * that time, so the same content received twice compares equal. GetHashCode mixes the same fields,
 * which keeps equal packets at equal hashes.
 */
using System;
namespace ZENDALOR
{
	/// <summary>
	/// Пакет пеленга
	/// </summary>
	public class PelengPacket : IEquatable<PelengPacket>
	{
		int _chanelNumber = 0;
		bool _startCommunicationSign = false;
		bool _arpState = false;
		bool _channelState = false;
		double _azimuth = 0;
        private bool _service = false;
        /// <summary>
        /// Fixed at construction from DateTime.Now in local time. PelengManager's watcher compares
        /// it against DateTime.Now.
        /// </summary>
        readonly DateTime _ressivingTime;
        bool _isChannelServiceInfo = false;

        public PelengPacket()
        {
            _ressivingTime = DateTime.Now;
        }
        /// <summary>
        /// Chains to the parameterless constructor so the receiving time is set.
        /// IsChannelServiceInfo is left false and can only be set through its property.
        /// </summary>
        public PelengPacket(int chanelNumber, bool startCommunicationSign, bool arpState, bool chanelState, double azimuth, bool service = false) : this()
		{
			_chanelNumber = chanelNumber;
			_startCommunicationSign = startCommunicationSign;
			_arpState = arpState;
			_channelState = chanelState;
			_azimuth = azimuth;
            _service = service;
		}

		/// <summary>
		/// Канал
		/// </summary>
		public int ChannelNumber
		{
			get { return _chanelNumber; }
			set { _chanelNumber = value; }
		}
		/// <summary>
		/// Состояние БПЗ\ 1- БПЗ закончил сеанс передачи
		/// </summary>
		public bool StartCommunicationSign
		{
			get { return _startCommunicationSign; }
			set { _startCommunicationSign = value; }
		}
		
		/// <summary>
		/// Состояние АРМ\ 0 - АРМ неисправена
		/// </summary>
		public bool ArpState
		{
			get { return _arpState; }
			set { _arpState = value; }
		}
		
		/// <summary>
		/// Состояиние канала\ 0 - Канал неисправен
		/// </summary>
		public bool ChannelState
		{
			get { return _channelState; }
			set { _channelState = value; }
		}
		
		/// <summary>
		/// Азимут
		/// </summary>
		public double Azimuth
		{
			get { return _azimuth; }
			set { _azimuth = value; }
		}

        /// <summary>
        /// Это служебный пеленг или нет (пеленг бикона, не несёт информативной нагрузки)
        /// </summary>
        public bool Service
        {
            get { return _service; }
            set { _service = value; }
        }

        /// <summary>
        /// Время получения пеленга
        /// </summary>
        public DateTime RessivingTime
        {
            get { return _ressivingTime; }
        }

        /// <summary>
        /// Это служебная информация о канале
        /// </summary>
        public bool IsChannelServiceInfo
        {
            get { return _isChannelServiceInfo; }
            set { _isChannelServiceInfo = value; }
        }

        #region Equals
        /// <summary>
        /// Compares all fields by value except _ressivingTime. The azimuth uses double.Equals, so
        /// two NaN azimuths count as equal.
        /// </summary>
        public bool Equals(PelengPacket other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return other._chanelNumber == _chanelNumber
                   && other._startCommunicationSign.Equals(_startCommunicationSign)
                   && other._arpState.Equals(_arpState)
                   && other._channelState.Equals(_channelState)
                   && other._azimuth.Equals(_azimuth)
                   && other._service.Equals(_service)
                   && other._isChannelServiceInfo.Equals(_isChannelServiceInfo);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Requires an exact type match, so an instance of a derived type never equals a
            // PelengPacket.
            if (obj.GetType() != typeof (PelengPacket)) return false;
            return Equals((PelengPacket) obj);
        }

        /// <summary>
        /// Uses the same fields as Equals. Since all of them are settable, changing a packet held
        /// in a hash set or used as a dictionary key changes its hash, and the packet can no longer
        /// be found there.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                // Each step multiplies by 397 and XORs in the next field. unchecked lets the
                // product wrap instead of throwing.
                int result = _chanelNumber;
                result = (result*397) ^ _startCommunicationSign.GetHashCode();
                result = (result*397) ^ _arpState.GetHashCode();
                result = (result*397) ^ _channelState.GetHashCode();
                result = (result*397) ^ _azimuth.GetHashCode();
                result = (result*397) ^ _service.GetHashCode();
                result = (result*397) ^ _isChannelServiceInfo.GetHashCode();
                return result;
            }
        }

        /// <summary>
        /// object.Equals handles nulls: two nulls are equal and one null is not. Otherwise the
        /// virtual Equals(object) decides.
        /// </summary>
        public static bool operator ==(PelengPacket left, PelengPacket right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(PelengPacket left, PelengPacket right)
        {
            return !Equals(left, right);
        }
        #endregion
    }
}

/*
 * Holds one decoded packet's fields with value equality. Two packets are equal when channel
 * number, the three flags, azimuth, Service and IsChannelServiceInfo all match, whatever their
 * receive times. The parameterless constructor stamps the receive time, which has no setter;
 * PelengBuilder uses that constructor.
 */
using System;

namespace Protocol
{
    public class PelengPacket : IEquatable<PelengPacket>
    {
        private int _chanelNumber;
        private bool _startCommunicationSign;
        private bool _arpState;
        private bool _channelState;
        private double _azimuth;
        private bool _service;
        private DateTime _ressivingTime;

        public PelengPacket()
        {
            _ressivingTime = DateTime.Now;
        }

        /// <summary>
        /// Leaves RessivingTime at DateTime.MinValue and IsChannelServiceInfo false; if such a
        /// packet became PelengManager's newest, the watcher would rate it dead.
        /// </summary>
        public PelengPacket(int chanelNumber, bool startCommunicationSign, bool arpState, bool chanelState, double azimuth, bool service=false)
        {
            _chanelNumber = chanelNumber;
            _startCommunicationSign = startCommunicationSign;
            _arpState = arpState;
            _channelState = chanelState;
            _azimuth = azimuth;
            _service = service;
            
        }

        public int ChannelNumber
        {
            get
            {
                return _chanelNumber;

            }
            set
            {
                _chanelNumber = value;
            } 
        }
        public bool StartCommunicationSign
        {
            get
            {
                return _startCommunicationSign;

            }
            set
            {
                _startCommunicationSign = value;
            }
        }
        public bool ArpState
        {
            get
            {
                return _arpState;

            }
            set
            {
                _arpState = value;
            }
        }
        public bool ChannelState
        {
            get
            {
                return _channelState;

            }
            set
            {
                _channelState = value;
            }
        }

        public double Azimuth
        {
            get
            {
                return _azimuth;

            }
            set
            {
                _azimuth = value;
            }
        }

        /// <summary>
        /// Neither PelengBuilder nor PelengRawBuilder reads or writes Service; the decoded service
        /// flag goes to IsChannelServiceInfo.
        /// </summary>
        public bool Service
        {
            get { return _service; }
            set { _service = value; }
        }

        public DateTime RessivingTime
        {
            get { return _ressivingTime; }
        }

        private bool _isChannelServiceInfo = false;

        public bool IsChannelServiceInfo
        {
            get { return _isChannelServiceInfo; }
            set { _isChannelServiceInfo = value; }
        }

        
        public bool Equals(PelengPacket other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            // Azimuth is compared exactly with double.Equals, so values differing in any bit are
            // unequal.
            return other._chanelNumber == _chanelNumber && other._startCommunicationSign.Equals(_startCommunicationSign) && other._arpState.Equals(_arpState) && other._channelState.Equals(_channelState) && other._azimuth.Equals(_azimuth) && other._service.Equals(_service) && other._isChannelServiceInfo.Equals(_isChannelServiceInfo);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // The exact type test means an instance of a derived type never equals a PelengPacket.
            if (obj.GetType() != typeof (PelengPacket)) return false;
            return Equals((PelengPacket) obj);
        }

        public override int GetHashCode()
        {
            // Hashes the same fields Equals compares, so equal packets share a hash; multiplying
            // by 397 can overflow, and unchecked makes it wrap. Every field is mutable, so a
            // packet changed while used as a hash set entry or dictionary key can no longer be
            // found.
            unchecked
            {
                var hashCode = _chanelNumber;
                hashCode = (hashCode*397) ^ _startCommunicationSign.GetHashCode();
                hashCode = (hashCode*397) ^ _arpState.GetHashCode();
                hashCode = (hashCode*397) ^ _channelState.GetHashCode();
                hashCode = (hashCode*397) ^ _azimuth.GetHashCode();
                hashCode = (hashCode*397) ^ _service.GetHashCode();
                hashCode = (hashCode*397) ^ _isChannelServiceInfo.GetHashCode();
                return hashCode;
            }
        }

        public static bool operator ==(PelengPacket left, PelengPacket right)
        {
            // The static object.Equals handles null on either side before calling the override.
            return Equals(left, right);
        }

        public static bool operator !=(PelengPacket left, PelengPacket right)
        {
            return !Equals(left, right);
        }
    }
}

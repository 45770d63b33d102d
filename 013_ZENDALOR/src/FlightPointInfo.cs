using System;

namespace ZENDALOR
{
	/// <summary>
	/// Координаты
	/// </summary>
	[Serializable]
	public class FlightPointInfo
	{
		/// <summary>
		/// Holds one point of a flight path; every property is a plain field with no checks, so
		/// null codes and coordinates are allowed.
		/// </summary>
		private string _pointCode;
		/// <summary>
		/// DateTime.MinValue marks a point whose time has not been set.
		/// </summary>
		private DateTime _time = DateTime.MinValue;
		private double _altitude;
		private double _speed;
		/// <summary>
		/// Defaults to 'V' until a rule is assigned.
		/// </summary>
		private char _flightRule = 'V';
		/// <summary>
		/// Coordinates are kept as text, exactly as given; no parsing or range check is done here.
		/// </summary>
		private string _latitude;
		private string _longitude;

		/// <summary>
		/// Код средства навигации
		/// </summary>
		public string PointCode
		{
			get 
			{
				return _pointCode; 
			}
			set 
			{
				_pointCode = value; 
			}
		}
		/// <summary>
		/// Временной ключ
		/// </summary>
		public DateTime Time
		{
			get
			{ 
				return _time; 
			}
			set 
			{ 
				_time = value; 
			}
		}
		/// <summary>
		/// Уровень полета
		/// </summary>
		public double Altitude
		{
			get
			{ return _altitude; }
			set 
			{ _altitude = value; }
		}
		/// <summary>
		/// Истинная воздушная скорость
		/// </summary>
		public double Speed
		{
			get
			{ 
				return _speed; 
			}
			set 
			{ 
				_speed = value; 
			}
		}
		/// <summary>
		/// Правило полетов
		/// </summary>
		public char FlightRule
		{
			get
			{ 
				return _flightRule; 
			}
			set 
			{ 
				_flightRule = value; 
			}
		}
		/// <summary>
		/// Широта
		/// </summary>
		public string Latitude
		{
			get 
			{ 
				return _latitude; 
			}
			set 
			{ 
				_latitude = value; 
			}
		}
		/// <summary>
		/// Долгота
		/// </summary>
		public string Longitude
		{
			get 
			{ 
				return _longitude; 
			}
			set 
			{ 
				_longitude = value; 
			}
		}
		
		/// <summary>
		/// Returns the point code, which is null for a point whose code was never set.
		/// </summary>
		public override string ToString()
		{
			return _pointCode;
		}
	}
}

/*
 * Holds a latitude and longitude pair as plain doubles, serialized to XML under the element name
 * Coordinate.
 */
using System.Xml.Serialization;
using BaseCommonLibrary;
using Utils = BaseCommonLibrary.Utils;

namespace ZENDALOR {
	[XmlRoot("Coordinate")]
	public class LatLonCoordinate {
		private double _Latitude;
		private double _Longitude;

		public double Latitude {
			get { return _Latitude; }
			set { _Latitude = value; }
		}

		public double Longitude {
			get { return _Longitude; }
			set { _Longitude = value; }
		}
	}
}

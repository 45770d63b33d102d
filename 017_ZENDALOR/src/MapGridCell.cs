/*
 * Models a rectangular map cell by its upper-left and lower-right corner coordinates. It
 * serializes the two corners under the keys "a" and "b". It derives the cell's outline ring and
 * its center from the corners. Ordering, equality and hashing all compare the upper-left corner
 * first and then the lower-right corner.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using BaseCommonLibrary;


using Coordinates;

namespace ZENDALOR
{
	[Serializable]
	[TypeConverter(typeof(ExpandConverter))]
	public class MapGridCell : ISerializable, IComparable, IComparable<MapGridCell>, IEquatable<MapGridCell>
	{
		private Coordinate _leftUpCorner;
		private Coordinate _rightBottomCorner;
		/// <summary>
		/// Both corners stay null here until they are set through the properties, so set them
		/// before calling GetCoordinates, GetCenter or CompareTo.
		/// </summary>
		public MapGridCell()
		{
		}
		public MapGridCell(Coordinate leftUpCorner, Coordinate rightBottomCorner)
			: this()
		{
			if (object.ReferenceEquals(null, leftUpCorner))
				throw new ArgumentNullException("leftUpCorner");

			if (object.ReferenceEquals(null, rightBottomCorner))
				throw new ArgumentNullException("rightBottomCorner");

			_leftUpCorner = leftUpCorner;
			_rightBottomCorner = rightBottomCorner;
		}
		/// <summary>
		/// Reads the keys that GetObjectData writes, so the key names in the two methods must stay
		/// identical.
		/// </summary>
		protected MapGridCell(SerializationInfo info, StreamingContext context)
		{
			_leftUpCorner = (Coordinate)info.GetValue("a", typeof(Coordinate));
			_rightBottomCorner = (Coordinate)info.GetValue("b", typeof(Coordinate));
		}
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("a", _leftUpCorner);
			info.AddValue("b", _rightBottomCorner);
		}

		public Coordinate LeftUpCorner
		{
			get
			{
				return _leftUpCorner;
			}
			set
			{
				_leftUpCorner = value;
			}
		}
		public Coordinate RightBottomCorner
		{
			get
			{
				return _rightBottomCorner;
			}
			set
			{
				_rightBottomCorner = value;
			}
		}

		public override string ToString()
		{
			// With a missing corner it returns the default type name instead of formatting.
			if (object.ReferenceEquals(null, _leftUpCorner) || object.ReferenceEquals(null, _rightBottomCorner))
				return base.ToString();

			// Writes both corners in the Telegram11a format, joined by a hyphen.
			return string.Format("{0}-{1}",
				CoordinateFormat.Telegram11a.ToString(_leftUpCorner),
				CoordinateFormat.Telegram11a.ToString(_rightBottomCorner));
		}	

		/// <summary>
		/// Builds the ring upper-left, lower-left, lower-right, upper-right, and repeats the first
		/// point when close is set: corners (10,20) and (5,30) give
		/// (10,20),(5,20),(5,30),(10,30),(10,20).
		/// </summary>
		public List<Coordinate> GetCoordinates(bool close = true)	
		{
			List<Coordinate> list = new List<Coordinate>();

			double leftUpLat = _leftUpCorner.Latitude;
			double leftUpLon = _leftUpCorner.Longitude;
			double rightBottomLat = _rightBottomCorner.Latitude;
			double rightBottomLon = _rightBottomCorner.Longitude;

			list.Add(Coordinate.FromGeographical(leftUpLat, leftUpLon));
			list.Add(Coordinate.FromGeographical(rightBottomLat, leftUpLon));
			list.Add(Coordinate.FromGeographical(rightBottomLat, rightBottomLon));
			list.Add(Coordinate.FromGeographical(leftUpLat, rightBottomLon));
			if (close)
				list.Add(Coordinate.FromGeographical(leftUpLat, leftUpLon));

			return list;
		}

		

		public Coordinate GetCenter()
		{
			// Averages each axis separately, so corners (10,20) and (5,30) give a center of
			// (7.5,25).
			return Coordinate.FromGeographical((_leftUpCorner.Latitude + _rightBottomCorner.Latitude) / 2, (_leftUpCorner.Longitude + _rightBottomCorner.Longitude) / 2);
		}
		#region IComparable<MapGridCell> Members

		public int CompareTo(object obj)
		{
			MapGridCell newOne = obj as MapGridCell;
			// Null or a non-cell argument sorts this cell after it.
			if (object.ReferenceEquals(null, newOne))
				return 1;

			int result = _leftUpCorner.CompareTo(newOne._leftUpCorner);
			if (result == 0)
				result = _rightBottomCorner.CompareTo(newOne._rightBottomCorner);

			return result;

		}

		public int CompareTo(MapGridCell other)
		{
			// Uses the same corner order as the object overload, so both overloads sort cells
			// alike.
			int result = _leftUpCorner.CompareTo(other._leftUpCorner);
			if (result == 0)
				result = _rightBottomCorner.CompareTo(other._rightBottomCorner);

			return result;
		}

		#endregion
		#region IEquatable<MapGridCell> Members

		public bool Equals(MapGridCell other)
		{
			if (object.ReferenceEquals(null, other))
				return false;
			if (object.ReferenceEquals(this, other))
				return true;
			// The static object.Equals tolerates null corners and otherwise defers to Coordinate
			// equality.
			return object.Equals(other._leftUpCorner, _leftUpCorner) && object.Equals(other._rightBottomCorner, _rightBottomCorner);
		}
		public override bool Equals(object obj)
		{
			if (object.ReferenceEquals(null, obj))
				return false;
			if (object.ReferenceEquals(this, obj))
				return true;
			// A non-cell argument becomes null through as, so the typed overload returns false.
			return Equals(obj as MapGridCell);
		}
		public override int GetHashCode()
		{
			unchecked
			{
				// Multiplying by 397 mixes the two corner hashes, and unchecked lets the product
				// wrap on overflow.
				int result = (!object.ReferenceEquals(null, _leftUpCorner) ? _leftUpCorner.GetHashCode() : 0);
				result = (result * 397) ^ (!object.ReferenceEquals(null, _rightBottomCorner) ? _rightBottomCorner.GetHashCode() : 0);
				return result;
			}
		}
		public static bool operator ==(MapGridCell left, MapGridCell right)
		{
			// The static object.Equals handles null on either side before it calls the overridden
			// Equals.
			return Equals(left, right);
		}
		public static bool operator !=(MapGridCell left, MapGridCell right)
		{
			return !Equals(left, right);
		}

		#endregion
	}
}

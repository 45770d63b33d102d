using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using BaseCommonLibrary;

namespace ZENDALOR
{
	/// <summary>
	/// Point of route
	/// </summary>
	[Serializable]
	public class PointField : Field
	{
		protected bool _isMapPoint;
		protected Coordinate _point;
		protected List<MapPoint> _points;

		public PointField()
		{
		}

		#region Properties

		public bool IsMapPoint
		{
			get { return _isMapPoint; }
			set { _isMapPoint = value; }
		}
		public Coordinate Point
		{
			get { return _point; }
			set { _point = value; }
		}
		public List<MapPoint> Points
		{
			get { return _points; }
			set { _points = value; }
		}

		#endregion

		#region Protected member functions

		protected override Regex CreateParseRegex(Settings settings)
		{
			return CreateSearchRegex(settings);
		}
		protected override Regex CreateSearchRegex(Settings settings)
		{
			// Matches either a word or a route marker such as "/МРА12/", with an optional leading
			// dash and whitespace.
			return new Regex("\\s* -? \\s* (?<route> (\\w+) | (/ (М|M)(Р|P)?(А|A)? \\d{1,2}? /))", RegexOptions);
		}
		protected override int SearchField(Settings settings, Regex searchRegex, string text, int startIndex, int length)
		{
			Match match = searchRegex.Match(text, startIndex, length);
			if (match.Success && match.Groups["route"].Success)
			{
				return match.Groups["route"].Index;
			}
			return -1;
		}
		protected override void ParseField(Settings settings, Regex parseRegex, string text, int startIndex, int length)
		{
			Match match = parseRegex.Match(text, startIndex, length);

			if (match.Success)
			{
				// The whole match is stored, so the value can include the leading whitespace and
				// dash.
				_value = match.Value;
				_startIndex = match.Index;
				_length = match.Length;
			}
		}

		#endregion

		/// <summary>
		/// Ищет точку пути на карте и устанавливает ее как должное значение (Точку или координаты)
		/// </summary>
		/// <param name="nearPoint">Точка, на близость (от) к которой нужно проверить найдена ли точка.</param>
		public void FindPointOnMap(Coordinate nearPoint = null)
		{
			// Если отсутствует карта, точка не может быть найдена
			if (ReferenceEquals(null, Map.Current))
			{
				// Without a map, the earlier _point, _points and _isMapPoint are left unchanged.
				return;
			}

			// Поиск точки, если она есть в перделах карты, считаем, что это точка. Если нет, то координата.
			_point = null;
			_points = null;

			// A named point found on the map wins over an explicit coordinate; the coordinate is
			// used only as a fallback.
			PointNameField pointName = (PointNameField)this[FieldType.PointName, false];
			if (!ReferenceEquals(null, pointName))
			{
				// Пытаемся найти точку пути на карте
				MapPoint point = Map.Current.FindPoint(pointName.Value, nearPoint);
				if (!ReferenceEquals(null, point))
				{
					_point = point;
					_isMapPoint = true;
				}
				else
				{
					// Если не нашли, то пытаемся установить координату
					CoordinateField coordinate = (CoordinateField)this[FieldType.Coordinate, false];
					if (!ReferenceEquals(null, coordinate))
					{
						_point = coordinate.Coordinate;
						_isMapPoint = false;
					}
					// Если координата не указана и мы не в режиме ГЦ, то пытаемся найти все такие точки на карте
					else if (!RunSettings.Settings.IsGC)
						_points = Map.Current.FindPoints(pointName.Value);
				}
			}
			else
			{
				CoordinateField coordinate = (CoordinateField)this[FieldType.Coordinate, false];
				if (!ReferenceEquals(null, coordinate))
				{
					_point = coordinate.Coordinate;
					_isMapPoint = false;
				}
			}
		}
	}
}

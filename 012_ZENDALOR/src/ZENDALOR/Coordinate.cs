using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Security.Permissions;
using BaseCommonLibrary;
using System.Threading;

namespace ZENDALOR
{
	/// <summary> Геодезическая точка. </summary>
	[TypeConverterAttribute(typeof(CoordinateConverter))]
	[Serializable]
	public class Coordinate : AirspaceElement
	{
		#region Константные и статические

			/// <summary>
			/// This is the default tolerance for NearBorder, in projected units.
			/// </summary>
			protected const int NearPrecision = 25;

			protected static CoordinateFormat _defaultFormat = CoordinateFormat.Telegram11;

			/// <summary> Точность по умолчанию, которая используется в <see cref="LiesCloseTo"/>, если передана
			/// неположительная точность. </summary>
			/// <remarks> Значение требует тщательной проверки в конкретных задачах. </remarks>
			protected static double _defaultPrecision = 1E-06;

			/// <summary> Точность по умолчанию для вычислений в decimal. </summary>
			protected static decimal _defaultPrecisionM = new decimal(1, 0, 0, false, 6);

			/// <summary> Объект для блокировки при доступе к статическим полям. </summary>
			protected static object _staticLockingObject = new object();

			protected static SortedList<ProjectionType, IProjection> _projections = new SortedList<ProjectionType, IProjection>();

			protected static double _zeroXShift;
			protected static double _zeroYShift;

			/// <summary> Магнитное склонение по умолчанию. </summary>
			public static double DefaultMagneticDeclination = BaseCommonLibrary.Utils.Settings == null ? 0d : BaseCommonLibrary.Utils.Settings.DefaultMagneticDeclination;

			private static SSPProjection _projection = new SSPProjection();

			/// <summary>
			/// The default format is read and written under the static lock, so every parser and
			/// formatter sees one consistent value.
			/// </summary>
			public static CoordinateFormat DefaultFormat
			{
				get
				{
					lock (_staticLockingObject)
						return _defaultFormat;
				}
				set
				{
					lock (_staticLockingObject)
						if (_defaultFormat != value)
							_defaultFormat = value;
				}
			}

			#region Парсинг

				/// <summary> Пытается разобрать строку в соответствие с текущим форматом координат. </summary>
				public static bool TryParse(string Value, out Coordinate Result)
				{
					// All parsing and formatting goes through DefaultFormat, so changing it
					// changes how every later string is read and written.
					return DefaultFormat.TryParse(Value, out Result);
				}

				/// <summary> Пытается разобрать строку в соответствие с текущим форматом координат. </summary>
				public static bool TryParseLatitude(string Value, out double Result)
				{
					return DefaultFormat.TryParseLatitude(Value, out Result);
				}

				/// <summary> Пытается разобрать строку в соответствие с текущим форматом координат. </summary>
				public static bool TryParseLongitude(string Value, out double Result)
				{
					return DefaultFormat.TryParseLongitude(Value, out Result);
				}

				public static Coordinate Parse(string String)
				{
					return DefaultFormat.Parse(String);
				}

			#endregion Парсинг

			#region Операторы

				#region Сравнение

					/// <summary> Сравнивает точки по географическим координатам с точностью в одну угловую секунду. </summary>
					public static bool operator ==(Coordinate first, Coordinate second)
					{
						// The reference checks come first because == is overloaded: comparing with
						// null through == would call this operator again. Two null references are
						// equal.
						if (ReferenceEquals(first, second))
							return true;
						if (ReferenceEquals(first, null) || ReferenceEquals(second, null))
							return false;
						// One arc-second is 1.0/60/60, about 0.000278 degrees. Points within that
						// distance in both latitude and longitude compare equal, so equality is
						// not transitive. Reading Latitude and Longitude here may first recompute
						// them from X and Y.
						return SameByGeographical(first, second, 1.0/60/60);
					}

					/// <summary> Отрицание оператора ==. </summary>
					public static bool operator !=(Coordinate first, Coordinate second)
					{
						return !(first == second);
					}

					/// <summary> Является синонимом оператора == класса. Нужно для того, чтобы функция Where в Linq обрабатывала данный класс
					/// как нужно. Если этого не сделать, то две разные ссылки на данный объект будут считаться не равными. </summary>
					public static bool Equals(Coordinate first, Coordinate second)
					{
						return first == second;
					}

				#endregion Сравнение

				#region Геодезические функции

				/// <summary> Возвращает расстояние между двумя точками в линейных метрах. </summary>
				public static double DistanceBetween(Coordinate first, Coordinate second)
				{
					// This is a straight-line distance in the projected X/Y plane, not along the
					// earth's surface.
					return Math.Sqrt(DistanceSquared(first, second));
				}

                /// <summary>
                /// Возвращает ортодромическое расстояние между двумя точками
                /// </summary>
				public static double OrthodromicDistanceBetween(Coordinate first, Coordinate second)
				{
					//перевод заданных координат в радианы
					double lat1 = first.Latitude * Math.PI / 180, lon1 = first.Longitude * Math.PI / 180, lat2 = second.Latitude * Math.PI / 180, lon2 = second.Longitude * Math.PI / 180;
					//вычисления ортодромического расстояния
					return 111.12*Math.Acos(Math.Sin(lat1) * Math.Sin(lat2) + Math.Cos(lat1) * Math.Cos(lat2) * Math.Cos(lon2 - lon1)) * 180 / Math.PI;
                }

                /// <summary>
                /// Возвращает азимут начала сегмента (точка первая)
                /// </summary>
				public static double GetBeginAzimut(Coordinate first, Coordinate second)
				{
					//перевод заданных координат в радианы
                    double lat1 = first.Latitude * Math.PI / 180, lon1 = first.Longitude * Math.PI / 180, lat2 = second.Latitude * Math.PI / 180, lon2 = second.Longitude * Math.PI / 180, dLon = (lon2 - lon1);
					//вычисления азимута начала сегмента
					double Azimuth1 = Math.Cos(lat1) * Math.Tan(lat2) - Math.Sin(lat1) * Math.Cos(dLon);
					double Azimuth1deg = Math.Atan2(Math.Sin(dLon), Azimuth1) * 180 / Math.PI;
					if (Azimuth1deg < 0)
					    Azimuth1deg += 360;
					return Azimuth1deg;
				}

                /// <summary>
                /// Возвращает азимут конца сегмента (точка вторая)
                /// </summary>
				public static double GetEndAzimut(Coordinate first, Coordinate second)
				{
					//перевод заданных координат в радианы
					double lat1 = first.Latitude * Math.PI / 180, lon1 = first.Longitude * Math.PI / 180, lat2 = second.Latitude * Math.PI / 180, lon2 = second.Longitude * Math.PI / 180, dLon = (lon2 - lon1);
					//вычисления азимута конца сегмента
					double Azimuth2 = Math.Sin(lat2) * Math.Cos(dLon) - Math.Cos(lat2) * Math.Tan(lat1);
					double Azimuth2deg = Math.Atan2(Math.Sin(dLon), Azimuth2) * 180 / Math.PI;
					if (Azimuth2deg < 0)
					    Azimuth2deg += 360;
					return Azimuth2deg;
				}

                /// <summary>
                /// Вычисление широты середины сегмента, заданного 2 точками
                /// </summary>
                public static double GetLatitudeOfMiddlePoint(Coordinate first, Coordinate second, double la)
                {
                    //перевод заданных координат в радианы
                    double lat1 = first.Latitude * Math.PI / 180, lon1 = first.Longitude * Math.PI / 180, lat2 = second.Latitude * Math.PI / 180, lon2 = second.Longitude * Math.PI / 180;
                    //промежуточные вычисления
                    double y = Math.Sin(lon2 - lon1);
                    // la is compared with longitudes in radians, so it must be given in radians.
                    // The result is also in radians.
                    double lat0 = Math.Atan((Math.Tan(lat1) * Math.Sin(lon2 - la) + Math.Tan(lat2) * Math.Sin(la - lon1)) / y);
                    return lat0;
                }

                /// <summary>
                /// Определение взаимного расположения векторов, проведенных между тремя точками
                /// </summary>
				public static VectorPosition GetVectorPosition(Coordinate P1, Coordinate P2, Coordinate P3)
				{
                    //отрезок P1P2
                    Segment MaxSide = new Segment(P1.X, P1.Y, P2.X, P2.Y);
                    //отрезок P2P3
					Segment Side1 = new Segment(P2.X, P2.Y, P3.X, P3.Y);
                    //отрезок P1P3
                    Segment Side2 = new Segment(P1.X, P1.Y, P3.X, P3.Y);
					if (Math.Pow(Side2.Length, 2) == (Math.Pow(MaxSide.Length, 2)+Math.Pow(Side1.Length,2)))
					    return VectorPosition.Perpendicular;
                    else if ((Side2.Length>=MaxSide.Length) && (Side2.Length >= Side1.Length))
                        return VectorPosition.Codirectional;
                    else
                        return VectorPosition.Contradictions;
				}

				/// <summary> Возвращает квадрат расстояния между двумя точками. Нужно для традиционных задач по проверке
				/// принадлежности точек отрезку и сторонам многоугольника для данного класса точек, где не требуется высокой точности,
				/// а производительность в том же LiesCloseTo важна в подобных задачах. Генерирует ArgumentNullException в случае
				/// передачи одним из аргументов null. </summary>
				public static double DistanceSquared(Coordinate first, Coordinate second)
				{
					if (ReferenceEquals(first, null))
						throw new ArgumentNullException("first не должно быть null.");
					if (ReferenceEquals(second, null))
						throw new ArgumentNullException("second не должно быть null.");
					// Each point is read under its own reader lock, and the two locks are never
					// held at once, so two threads measuring the same pair in opposite order
					// cannot block each other. X and Y are copied to locals so the arithmetic runs
					// with no lock held.
					first.Lock.AcquireReaderLock(-1);
					double fX = first.X, fY = first.Y;
					first.Lock.ReleaseReaderLock();
					second.Lock.AcquireReaderLock(-1);
					double sX = second.X, sY = second.Y;
					second.Lock.ReleaseReaderLock();
					// The result is in projected units, squared. Example: (0,0) and (3,4) give 25.
					return Math.Pow(fX - sX, 2) + Math.Pow(fY - sY, 2);
				}

				/// <summary> При first > second возвращает 1. При first == second возвращает 0. При first &lt; second возвращает -1. Абсолютной точности
				/// не даётся, берётся, что меньшие различия не учитываются. Также сравнения равенства с помощью данной функции подпадает
				/// значению precision. </summary>
				protected static int CompareWithPrecision(double first, double second, double precision)
				{
					// Differences below precision count as equal. Example: 1.0000005 against 1
					// with precision 1E-06 gives 0.
					double result = first - second;
					if (Math.Abs(result) < precision)
						return 0;

					if (result > 0)
						return 1;
					return -1;
				}

				/// <summary> Сравнивает точки по X и Y с заданной точностью. </summary>
				public static bool SameWithPrecision(Coordinate first, Coordinate second, double precision)
				{
					// A null point never matches, and both axes must differ by strictly less than
					// precision.
					if (null == first || null == second)
						return false;
					return Math.Abs(first.X - second.X) < precision && Math.Abs(first.Y - second.Y) < precision;
				}

                public static bool SameByGeographical(Coordinate first, Coordinate second, double precision)
                {
                    return Math.Abs(first.Latitude - second.Latitude) < precision && Math.Abs(first.Longitude - second.Longitude) < precision;
                }

                /// <summary>
                /// Returns magnetic azimuth of the second point according to the first point.
                /// </summary>
                /// <param name="first">Base point.</param>
                /// <param name="second">Controllable point.</param>
                public static double ComputeMagneticAzimuth(Coordinate first, Coordinate second)
                {
                    // The declination is subtracted from the true azimuth and the result is
                    // wrapped into [0, 360). Example: a true azimuth of 5 with declination 10
                    // gives -5, which becomes 355.
                    double res = ComputeAzimuth(first, second) - ((first.MagneticDeclination != null) ? first.MagneticDeclination.Value : BaseCommonLibrary.Utils.Settings.DefaultMagneticDeclination);
                    while (res < 0) res += 360;
                    while (res >= 360) res -= 360;
                    return res;
                }

                /// <summary>
                /// Returns azimuth of the second point according to the first point.
                /// </summary>
                /// <param name="First">Base point.</param>
                /// <param name="Second">Controllable point.</param>
                /// <returns>Azimuth in degrees.</returns>
                public static double ComputeAzimuth(Coordinate First, Coordinate Second)
                {
                    // Second is rebuilt as a fresh point from its latitude and longitude. Only
                    // First's lock is then held while both points are compared and read.
                    Coordinate second = FromGeographical(Second.Latitude, Second.Longitude);

                    // A writer lock is taken because First.MagneticDeclination may be assigned
                    // below. Every early exit releases it before throwing or returning.
                    First.Lock.AcquireWriterLock(-1);
                    // Comparing and reading First.Latitude take a reader lock while this thread
                    // holds the writer lock. ReaderWriterLock grants that to the thread that owns
                    // the writer lock.
                    if (First == second)
                    {
                        First.Lock.ReleaseWriterLock();
                        throw new InvalidOperationException("Нельзя вычислить магнитный азимут для двух совпадающих точек");
                    }
                    if (First.Latitude < 0)
                    {
                        First.Lock.ReleaseWriterLock();
                        throw new NotImplementedException("Широта первой точки - южная. Алгоритм годится только для северной широты и восточной долготы.");
                    }
                    // A western longitude on either point returns 0 rather than throwing.
                    if (First.Longitude < 0)
                    {
                        First.Lock.ReleaseWriterLock();
                        return 0;
                    }
                    if (second.Latitude < 0)
                    {
                        First.Lock.ReleaseWriterLock();
                        throw new NotImplementedException("Широта второй точки - южная. Алгоритм годится только для северной широты и восточной долготы.");
                    }
                    if (second.Longitude < 0)
                    {
                        First.Lock.ReleaseWriterLock();
                        return 0;
                    }

                    double Azimuth;
                    // Equal latitudes or equal longitudes are handled directly. This keeps the
                    // atan formula for the general case only.
                    if (First.Latitude == second.Latitude)
                        Azimuth = First.Longitude < second.Longitude ? 90 : 270;
                    else if (First.Longitude == second.Longitude)
                        Azimuth = First.Latitude < second.Latitude ? 0 : 180;
                    else
                    {
                        double Lat1 = First.ComputeGeocentricLatitude();
                        double Lat2 = second.ComputeGeocentricLatitude();
                        // Atan returns only -90..90 degrees, so the quadrant is restored below
                        // from which way the second point lies.
                        Azimuth = Math.Atan(Math.Sin((second.Longitude - First.Longitude) * Math.PI / 180.0) * Math.Cos(Lat2) / (Math.Cos(Lat1) * Math.Sin(Lat2) - Math.Sin(Lat1) * Math.Cos(Lat2) * Math.Cos((second.Longitude - First.Longitude) * Math.PI / 180.0))) * 180.0 / Math.PI;
                        // A second point further south adds 180. A point to the north-west adds
                        // 360. Example: atan gives -30 going north-west, and the result is 330.
                        if (First.Latitude > second.Latitude)
                            Azimuth += 180;
                        else if (First.Longitude > second.Longitude)
                            Azimuth += 360;
                    }

                    // The first azimuth computed for a point without its own declination stores
                    // the default one into it. That assignment raises MagneticDeclinationChanged.
                    if (First.MagneticDeclination == null)
                        First.MagneticDeclination = DefaultMagneticDeclination;

                    double res = Azimuth;
                    First.Lock.ReleaseWriterLock();

                    while (res < 0) res += 360;
                    while (res >= 360) res -= 360;
                    return res;
                }

				public static string DoubleToDegreeString(double value)
				{
					// The (int) cast truncates toward zero, and the remainder becomes minutes.
					// Example: 55.5 gives "55°30.0´".
					int degree = (int)value;
					double minutes = (value - degree) * 60;
                    return String.Format("{0}°{1}´", ((int)value).ToString(), minutes.ToString("0.0"));
				}

                /// <summary>
                /// Creates new coordinate instance from geographical coordinates.
                /// </summary>
                public static Coordinate FromGeographical(double latitude, double longitude)
                {
                    var res = new Coordinate();
                    res.Lock.AcquireWriterLock(-1);
                    // The flag is cleared before the fields are set, so the given latitude and
                    // longitude are kept as they are and X and Y are derived from them.
                    res._isGeographicalUpdateRequired = false;
                    res._latitude = latitude;
                    res._longitude = longitude;
                    res.UpdateMathematical();
                    res.Lock.ReleaseWriterLock();
                    return res;
                }

				#endregion Геодезические функции

			#endregion Операторы

			public static Bounds ComputeBounds(IEnumerable<Coordinate> Points)
			{
				Bounds res = new Bounds();
				// An empty sequence returns a default Bounds. The first point seeds both minimum
				// and maximum, so each later point only needs to widen the range.
				IEnumerator<Coordinate> coordinates = Points.GetEnumerator();
				if (!coordinates.MoveNext())
					return res;
				res.MinX = res.MaxX = coordinates.Current.X;
				res.MaxY = res.MinY = coordinates.Current.Y;
				while (coordinates.MoveNext())
				{
					double x = coordinates.Current.X, y = coordinates.Current.Y;
					if (x < res.MinX)
						res.MinX = x;
					if (x > res.MaxX)
						res.MaxX = x;
					if (y < res.MinY)
						res.MinY = y;
					if (y > res.MaxY)
						res.MaxY = y;
				}
				return res;
			}

			public static Bounds ComputeGeoBounds(IEnumerable<Coordinate> Points)
			{
				Bounds res = new Bounds();
				IEnumerator<Coordinate> coordinates = Points.GetEnumerator();
				if (!coordinates.MoveNext())
					return res;
				// Negative longitudes are moved into 0..360 so that a set crossing the 180°
				// meridian gets a contiguous range. Example: -170 becomes 190 and lies next to
				// 175.
				double x = coordinates.Current.Longitude;
				if (x < 0)
					x += 360;
				res.MinX = res.MaxX = x;
				res.MaxY = res.MinY = coordinates.Current.Latitude;
				while (coordinates.MoveNext())
				{
					x = coordinates.Current.Longitude;
					if (x < 0)
						x += 360;
					double y = coordinates.Current.Latitude;
					// The else-if is enough because min and max start equal at the first point, so
					// a value cannot be below the minimum and above the maximum at once.
					if (x < res.MinX)
						res.MinX = x;
					else if (x > res.MaxX)
						res.MaxX = x;
					if (y < res.MinY)
						res.MinY = y;
					else if (y > res.MaxY)
						res.MaxY = y;
				}
				return res;
			}

			/// <summary> 
			/// Вычисляет, какие фигуры образовывают два переданных отрезка, с точностью по умолчанию. Вызывает
			/// <see cref="InvokeIntersectionVariants(Coordinate, Coordinate, Coordinate, Coordinate, decimal, LinesParallelDelegate, LinesHaveIntersection, LinesHaveCommonPart)"/>.
			/// </summary>
			public static void InvokeIntersectionVariants(Coordinate FirstStart, Coordinate FirstEnd, Coordinate SecondStart, Coordinate SecondEnd, LinesParallelDelegate LinesParallel, LinesHaveIntersection LinesIntersect, LinesHaveCommonPart LinesHaveCommonPart)
			{
				InvokeIntersectionVariants(FirstStart, FirstEnd, SecondStart, SecondEnd, _defaultPrecisionM, LinesParallel, LinesIntersect, LinesHaveCommonPart);
			}
			/// <summary> 
			/// Вычисляет, какие фигуры образовывают два переданных отрезка. Вызывает подходящий переданному делегат при одном условии:
			/// разность соответствующих геодезических координат отрезков не превышает параметра precision.
			/// </summary>
			public static void InvokeIntersectionVariants(Coordinate FirstStart, Coordinate FirstEnd, Coordinate SecondStart, Coordinate SecondEnd, decimal Precision, LinesParallelDelegate LinesParallel, LinesHaveIntersection LinesIntersect, LinesHaveCommonPart LinesHaveCommonPart)
			{
				// Быстрый путь, когда отрезки по своей сути одинаковы.
				if (
					FirstStart == SecondStart && FirstEnd == SecondEnd ||
					FirstStart == SecondEnd && FirstEnd == SecondStart
				)
				{
					// Every delegate is optional, and a null one is simply not called.
					if (LinesHaveCommonPart != null)
						LinesHaveCommonPart(FirstStart, FirstEnd);
					return;
				}
				// A single shared end is reported as the intersection point, with no check for
				// overlap beyond it.
				if (FirstStart == SecondStart || FirstStart == SecondEnd)
				{
					if (LinesIntersect != null)
						LinesIntersect(FirstStart);
					return;
				}
				if (FirstEnd == SecondStart || FirstEnd == SecondEnd)
				{
					if (LinesIntersect != null)
						LinesIntersect(FirstEnd);
					return;
				}
				// A negative precision falls back to the default. A zero precision is kept.
				if (Precision < 0)
					Precision = _defaultPrecisionM;

				var a1M = (decimal)(FirstEnd.X - FirstStart.X);
				var b1M = (decimal)(FirstEnd.Y - FirstStart.Y);
				var a2M = (decimal)(SecondEnd.X - SecondStart.X);
				var b2M = (decimal)(SecondEnd.Y - SecondStart.Y);
				// deltaM is the cross product of the two direction vectors, and it is zero for
				// parallel lines. It is computed in decimal so that the products keep their
				// digits.
				var deltaM = a1M * b2M - b1M * a2M;
				// A zero cross product, or one below the precision, is treated as parallel and
				// checked for overlap.
				if (deltaM == 0 || Math.Abs(deltaM) < Precision)
				{
					// Прямые, проходящие через данные точки, параллельны. Далее, если проекции этих прямых на ось OX имеют общую часть,
					// то отрезки имеют общую часть, иначе они не пересекаются. На этом метод заканчивает работу.
					decimal FirstLinearStart, FirstLinearEnd, SecondLinearStart, SecondLinearEnd;
					bool FirstInverted, SecondInverted;
					MakeLinearCoordinates(FirstStart, FirstEnd, SecondStart, SecondEnd, Precision, out FirstLinearStart, out FirstLinearEnd, out FirstInverted, out SecondLinearStart, out SecondLinearEnd, out SecondInverted);
					decimal sum = FirstLinearEnd - FirstLinearStart, sum2 = SecondLinearEnd - SecondLinearStart, sumTotal = Math.Max(FirstLinearEnd, SecondLinearEnd) - Math.Min(FirstLinearStart, SecondLinearStart);
					// If the union of the two projections is longer than both lengths together,
					// the segments are disjoint. Example: [0,2] and [3,5] give 5 > 2+2.
					if (sumTotal > sum + sum2)
					{
						if (LinesParallel != null)
							LinesParallel();
						return;
					}
					if (LinesHaveCommonPart != null)
					{
						// The overlap runs from the larger start to the smaller end. The Inverted
						// flags map those sorted ends back to the original points, so the delegate
						// receives real endpoints.
						if (FirstLinearStart < SecondLinearStart)
							if (FirstLinearEnd < SecondLinearEnd)
								LinesHaveCommonPart(SecondInverted ? SecondEnd : SecondStart, FirstInverted ? FirstStart : FirstEnd);
							else
								LinesHaveCommonPart(SecondInverted ? SecondEnd : SecondStart, SecondInverted ? SecondStart : SecondEnd);
						else
							if (SecondLinearEnd < FirstLinearEnd)
								LinesHaveCommonPart(FirstInverted ? FirstEnd : FirstStart, SecondInverted ? SecondStart : SecondEnd);
							else
								LinesHaveCommonPart(FirstInverted ? FirstEnd : FirstStart, FirstInverted ? FirstStart : FirstEnd);
					}
					return;
				}
				if (deltaM == 0)
					// Прямые, проходящие через данные точки, параллельны. На этом метод заканчивает работу.
					return;
				// Прямые, проходящие через данные точки, имеют общую точку, которая вычисляется по формулам.
				var mark1M = (decimal)FirstStart.Y * (decimal)FirstEnd.X - (decimal)FirstEnd.Y * (decimal)FirstStart.X;
				var mark2M = (decimal)SecondStart.Y * (decimal)SecondEnd.X - (decimal)SecondEnd.Y * (decimal)SecondStart.X;
				var interX = -(a1M * mark2M - a2M * mark1M) / deltaM;
				var interY = -(b1M * mark2M - b2M * mark1M) / deltaM;
				// Теперь смотрим, лежит ли эта точка на отрезках. Если да, вызываем делегат прямого пересечения. Иначе прямые просто
				// пересекаются как прямые, что считается параллельностью.
				if ( // Либо точка пересечения внутри отрезка, либо с погрешностью довольно близко от него.
					(interX - (decimal)FirstStart.X) * (interX - (decimal)FirstEnd.X) <= Precision &&
					(interX - (decimal)SecondStart.X) * (interX - (decimal)SecondEnd.X) <= Precision &&
					(interY - (decimal)FirstStart.Y) * (interY - (decimal)FirstEnd.Y) <= Precision &&
					(interY - (decimal)SecondStart.Y) * (interY - (decimal)SecondEnd.Y) <= Precision
				)
				{
					if (LinesIntersect != null)
						LinesIntersect(new Coordinate((double)interX, (double)interY));
				}
				else if (LinesParallel != null)
					LinesParallel();
			}

			/// <summary> Принимает в качестве параметра массив <see cref="Coordinate"/>, количество элементов которого является
			/// >= 3, и определяет, лежат ли точки массива на одной прямой, проходящей через первую и последнюю точки. </summary>
			public static bool IsOnSameLine(Coordinate[] Points, double Precision)
			{
				// Fewer than three points throw an ArgumentException. Every inner point is tested
				// against the line through the first and last points.
				if (Points.Length < 3)
					throw new ArgumentException("Для менее чем трёх точек не имеет смысла узнавать, на одной они прямой или нет.", "Points");
				int last = Points.Length - 1;
				for (int i = 1; i < last; i++)
					if (!Points[i].IsOnLine(Points[0], Points[last], Precision))
						return false;
				return true;
			}

			/// <summary> Вспомогательная функция для <see cref="InvokeIntersectionVariants(Coordinate, Coordinate, Coordinate, Coordinate, decimal, LinesParallelDelegate, LinesHaveIntersection, LinesHaveCommonPart)"/>:
			/// проецирует два отрезка на ось OX или OY и упорядочивает концы проекций. </summary>
			/// <param name="FirstStart"> Начальная точка первого отрезка. </param>
			/// <param name="FirstEnd"> Конечная точка первого отрезка. </param>
			/// <param name="SecondStart"> Начальная точка второго отрезка. </param>
			/// <param name="SecondEnd"> Конечная точка второго отрезка. </param>
			/// <param name="Precision"> Параметр точности. </param>
			/// <param name="FirstLinearStart"> Меньший конец проекции первого отрезка. </param>
			/// <param name="FirstLinearEnd"> Больший конец проекции первого отрезка. </param>
			/// <param name="FirstInverted"> Были ли концы проекции первого отрезка переставлены. </param>
			/// <param name="SecondLinearStart"> Меньший конец проекции второго отрезка. </param>
			/// <param name="SecondLinearEnd"> Больший конец проекции второго отрезка. </param>
			/// <param name="SecondInverted"> Были ли концы проекции второго отрезка переставлены. </param>
			protected static void MakeLinearCoordinates(Coordinate FirstStart, Coordinate FirstEnd, Coordinate SecondStart, Coordinate SecondEnd, decimal Precision, out decimal FirstLinearStart, out decimal FirstLinearEnd, out bool FirstInverted, out decimal SecondLinearStart, out decimal SecondLinearEnd, out bool SecondInverted)
			{
				// Проверяем, больше ли tg угла наклона первой прямой, между прямой и осью OX, единицы. Чтобы избежать вычисления
				// углов, тангенс можно вычислить, разделив разность координат Y на x, если x > precision. Если x < precision, то
				// tg прямой равен бесконечности, то есть больше единицы. Если tg больше единицы, проекции спроецируем на ось OY.
				// Если нет, то на ось OX.
				decimal deltaXM = (decimal)(FirstEnd.X - FirstStart.X), deltaYM = (decimal)(FirstEnd.Y - FirstStart.Y);
				// When the slope is above 1, or dx is near zero, the segments are projected onto
				// OY so the projection never collapses. The short-circuit on |dx| < Precision also
				// keeps the division from running with a zero divisor.
				if ( ((Math.Abs(deltaXM) < Precision) || (Math.Abs(deltaYM / deltaXM) > 1)) )
				{
					// Проекции отрезков на ось OY. Все координаты проекций нуждаются в упорядочевании.
					FirstLinearStart = (decimal)FirstStart.Y;
					FirstLinearEnd = (decimal)FirstEnd.Y;
					SecondLinearStart = (decimal)SecondStart.Y;
					SecondLinearEnd = (decimal)SecondEnd.Y;
				}
				else
				{
					// Проекции отрезков на ось OX. Все координаты проекций нуждаются в упорядочевании.
					FirstLinearStart = (decimal)FirstStart.X;
					FirstLinearEnd = (decimal)FirstEnd.X;
					SecondLinearStart = (decimal)SecondStart.X;
					SecondLinearEnd = (decimal)SecondEnd.X;
				}
				// Each projection is sorted so that Start <= End, and the Inverted flag records
				// whether a swap happened.
				if (FirstLinearEnd - FirstLinearStart < 0)
				{
					decimal buf = FirstLinearEnd;
					FirstLinearEnd = FirstLinearStart;
					FirstLinearStart = buf;
					FirstInverted = true;
				}
				else
					FirstInverted = false;
				if (SecondLinearEnd - SecondLinearStart < 0)
				{
					decimal buf = SecondLinearEnd;
					SecondLinearEnd = SecondLinearStart;
					SecondLinearStart = buf;
					SecondInverted = true;
				}
				else
					SecondInverted = false;
			}

			#region Пятидневка

			/// <summary>
			/// Coordinates always return 0 here and receive no object id. OriginalSetObjectId is
			/// the only route to the base behaviour.
			/// </summary>
			public override long SetObjectId(long value = -1L, bool returnIfAlreadyHasValue = false)
			{
				return 0;
			}
			public long OriginalSetObjectId(long value = -1L, bool returnIfAlreadyHasValue = false)
			{
				return base.SetObjectId(value, returnIfAlreadyHasValue);
			}
			
			#endregion Пятидневка

			#region Проекции

			#region Интерфейс

				/// <summary> Текущая проекция, в которой живут точки. </summary>
				public static SSPProjection Projection
				{
					get { return _projection; }
				}

				/// <summary> Нулевая точка текущей проекции. </summary>
				[Browsable(false), XmlIgnore, CompareIgnore]
				public static Coordinate ZeroPoint
				{
					get { return _projection.Zero; }
					set { _projection.Zero = value; }
				}

			#endregion Интерфейс

			#endregion Проекции
		#endregion Константные и статические

		#region Events

			/// <summary> Событие возникает, если подписанный экземпляр сдвинулся по осям X и/или Y. Нельзя вызывать метод подтверждения
			/// изменений класса, обрабатывая данное событие. </summary>
			[field: NonSerialized]
			public event EventHandler Moved;

			/// <summary> Вызывает <see cref="Moved">Moved</see>. </summary>
			protected void RaiseMovedEvent()	{ if (!ReferenceEquals(null, Moved)) Moved(this, EventArgs.Empty); }

			/// <summary> Событие возникает, если магнитное склонение было задано или изменено точке, а так же в случае,
			/// когда точке указали на прекращение использования собственного магнитного склонения. Необходимо для обновления
			/// отображения магнитного азимута в списках координат. </summary>
			[field: NonSerialized]
			public event EventHandler MagneticDeclinationChanged;

			/// <summary> Вызывает <see cref="MagneticDeclinationChanged">MagneticDeclinationChanged</see>. </summary>
			protected void RaiseMagneticDeclinationChangedEvent()	{ if (!ReferenceEquals(null, MagneticDeclinationChanged)) MagneticDeclinationChanged(this, EventArgs.Empty); }

		#endregion Events

		#region Свойства и поля-члены

			/// <summary> Блокировка для согласованного доступа к координатам точки из нескольких потоков. </summary>
			[XmlIgnore]
			public ReaderWriterLock Lock = new ReaderWriterLock();

			protected double _x, _y;
			protected double _latitude, _longitude;
			protected double _elevation;

			/// <summary> Если true, то широта и долгота устарели и должны быть вычислены по X и Y при следующем обращении к ним. </summary>
			protected bool _isGeographicalUpdateRequired;

			#region Отображение магнитного склонения и магнитного азимута относительно ВПП в списках

				/// <summary> Внутреннее значение <see cref="MagneticDeclination"/>. </summary>
				protected double? _magneticDeclination = new double?();

			#endregion Отображение магнитного склонения и магнитного азимута относительно ВПП в списках
			
			/// <summary> Широта точки в градусах. </summary>
			[Description("Широта"), SDisplayName("Широта")]
			[ReadOnly(false), Browsable(true), Order(0), TypeConverter(typeof(LatitudeConverter))]
			public double Latitude
			{
				get
				{
					// Only this getter recreates a missing lock. The other accessors assume it
					// already exists.
					if (ReferenceEquals(null, Lock))
						Lock = new ReaderWriterLock();
					Lock.AcquireReaderLock(-1);
					UpdateGeographical();
					double res = _latitude;
					Lock.ReleaseReaderLock();
					return res;
				}
				set
				{
					// Открываем блокировку на чтение и запись для сохранения целого состояния значения.
					Lock.AcquireWriterLock(-1);
					try
					{
						// Latitude and longitude are brought up to date before comparing, so the
						// new value is compared with the current one and not with a stale one. X
						// and Y are recomputed only on a real change.
						UpdateGeographical();
						if (!_latitude.Equals(value))
						{
							_latitude = value;
							UpdateMathematical();
						}
					}
					finally
					{
						Lock.ReleaseWriterLock();
					}
					// Validation and the change event run after the lock is released, so handlers
					// can read the point without blocking.
					ExecuteValidate(false);
					RaiseChangedEvent();
				}
			}

			/// <summary> Долгота точки в градусах. </summary>
			[Order(0), Description("Долгота"), SDisplayName("Долгота"), ReadOnly(false), Browsable(true), TypeConverter(typeof(LongitudeConverter))]
			public double Longitude
			{
				get
				{
					Lock.AcquireReaderLock(-1);
					UpdateGeographical();
					double res = _longitude;
					Lock.ReleaseReaderLock();
					return res;
				}
				set
				{
					// Открываем блокировку на чтение и запись для сохранения целого состояния значения.
					Lock.AcquireWriterLock(-1);
					try
					{
						UpdateGeographical();
						if (!_longitude.Equals(value))
						{
							_longitude = value;
							UpdateMathematical();
							RaiseChangedEvent();
						}
					}
					finally
					{
						Lock.ReleaseWriterLock();
					}
					ExecuteValidate(false);
					RaiseChangedEvent();
				}
			}

			/// <summary> Высота точки над уровнем моря в линейных метрах. </summary>
			[Category("Высоты"), Description("Высота точки рельефа над уровнем моря"), SDisplayName("Превышение, м")]
			[Order(3), TypeConverter(typeof(ValidatePropertyDoubleConverter)), ReadOnly(false), Browsable(true)]
			public double Elevation
			{
				get
				{
					return _elevation;
				}
				set
				{
					if (!_elevation.Equals(value))
					{
						_elevation = value;
						ExecuteValidate(false);
						RaisePropertyChangedEvent("Elevation");
					}
				}
			}

			/// <summary> Видимое свойство, которое обозначает магнитное склонение. </summary>
			[SDisplayName("Магнитное склонение"), Description("Магнитное склонение"), Category("Другое"), Order(0), ReadOnly(false), Browsable(true)]
			public double? MagneticDeclination
			{
				get { return _magneticDeclination; }
				set
				{
					// Если значения различны, то должно вызываться событие MagneticDeclinationChanged.
					if (_magneticDeclination != value || (_magneticDeclination == null && value != null))
					{
						_magneticDeclination = value;
						RaiseMagneticDeclinationChangedEvent();
					}
				}
			}

		#endregion Свойства членов

		#region Конструкторы и Dispose

			/// <summary> Internal constructor without initializing, if someone dares to use it. </summary>
			protected Coordinate()
			{
				// The protected constructor leaves every coordinate at zero and geographic data
				// marked current. Callers fill in the fields themselves.
				SetAllowProcessInnerChangedEvents(true, false);
			}

			/// <summary>
			/// Only X and Y are stored, and latitude and longitude are computed lazily on first
			/// read.
			/// </summary>
			public Coordinate(double x, double y) : this()
			{
				Lock.AcquireWriterLock(-1);
				_x = x;
				_y = y;
				_isGeographicalUpdateRequired = true;
				Lock.ReleaseWriterLock();
			}

			/// <summary> Всё копируется из другого класса. </summary>
			public Coordinate(Coordinate other) : base(other)
			{
				Lock.AcquireWriterLock(-1);
				_x = other._x;
				_latitude = other._latitude;
				_longitude = other._longitude;
				_magneticDeclination = other._magneticDeclination;
				_x = other._x;
				_y = other._y;
				_elevation = other._elevation;
				_isGeographicalUpdateRequired = other._isGeographicalUpdateRequired;
				Lock.ReleaseWriterLock();
			}

			/// <summary>
			/// The "x" key holds longitude, "y" latitude and "z" elevation, matching GetObjectData.
			/// X and Y are recomputed through the current projection, not restored.
			/// </summary>
			protected Coordinate(SerializationInfo info, StreamingContext context)
			{
				BaseBeginEndUpdateClass.DeserializeData(this, info);
				_longitude = info.GetDouble("x");
				_latitude = info.GetDouble("y");
				_elevation = info.GetDouble("z");
				UpdateMathematical();
			}

		#endregion Конструкторы и Dispose

		#region Методы

			/// <summary> Присваивает точке значение текущего класса из переданного источника за одну блокировку. </summary>
			/// <param name="source"> Копируемый объект. </param>
			/// <returns> Данный класс. </returns>
			public Coordinate Assign(Coordinate source)
			{
				// The lock order is the source's reader lock, then this point's writer lock.
				// Latitude and longitude are copied only when they are current in the source;
				// otherwise this point is marked to recompute them.
				source.Lock.AcquireReaderLock(-1);
				Lock.AcquireWriterLock(-1);
				if (source._isGeographicalUpdateRequired)
				{
					_x = source._x;
					_y = source._y;
					_isGeographicalUpdateRequired = true;
				}
				else
				{
					_latitude = source._latitude;
					_longitude = source._longitude;
					_x = source._x;
					_y = source._y;
					_isGeographicalUpdateRequired = false;
				}
				// The MagneticDeclination setter can raise MagneticDeclinationChanged while both
				// locks are still held.
				MagneticDeclination = source.MagneticDeclination;
				source.Lock.ReleaseReaderLock();
				Lock.ReleaseWriterLock();
				return this;
			}

			/// <summary> При сериализации сохраняются долгота, широта и высота. </summary>
			[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
			public override void GetObjectData(SerializationInfo info, StreamingContext context)
			{
				BaseBeginEndUpdateClass.SerializeData(this, info);
				// Latitude and Longitude are read through their getters, so stale values are
				// recomputed before they are written.
				info.AddValue("x", Longitude);
				info.AddValue("y", Latitude);
				info.AddValue("z", _elevation);
			}

			[OnDeserialized]
			protected void OnDeserializedMethod(StreamingContext context)
			{
			}

			/// <summary> Доступ открытой переменной X. </summary>
			[XmlIgnore, Browsable(false), CompareIgnore]
			public double X
			{
				get
				{
					double res;
					Lock.AcquireReaderLock(-1);
					res = _x;
					Lock.ReleaseReaderLock();
					return res;
				}
				set
				{
					Lock.AcquireWriterLock(-1);
					try
					{
						if (!_x.Equals(value))
						{
							_x = value;
						}
						// Assigning X marks latitude and longitude stale even when the value did
						// not change.
						_isGeographicalUpdateRequired = true;
					}
					finally
					{
						Lock.ReleaseWriterLock();
					}
					ExecuteValidate(false);
					RaiseChangedEvent();
				}
			}

			/// <summary> Доступ открытой переменной Y. </summary>
			[XmlIgnore, Browsable(false), CompareIgnore]
			public double Y
			{
				get
				{
					double res;
					Lock.AcquireReaderLock(-1);
					res = _y;
					Lock.ReleaseReaderLock();
					return res;
				}
				set
				{
					Lock.AcquireWriterLock(-1);
					try
					{
						if (!_y.Equals(value))
						{
							_y = value;
							// Unlike the X setter, Y marks latitude and longitude stale only on a
							// real change.
							_isGeographicalUpdateRequired = true;
						}
					}
					finally
					{
						Lock.ReleaseWriterLock();
					}
					ExecuteValidate(false);
					RaiseChangedEvent();
				}
			}

			/// <summary> Возвращает точку под теми же координатами. </summary>
			public override object Clone()
			{
				return new Coordinate(this);
			}

			/// <summary> Конвертирует данный класс в строку в соответствии с текущим форматом. </summary>
			public override string ToString()
			{
				return DefaultFormat.ToString(this);
			}

			/// <summary> Конвертирует Latitude данного класса в строку в соответствии с текущим форматом. </summary>
			public string LatitudeToString()
			{
				return LatitudeToString(DefaultFormat);
			}

			/// <summary> Конвертирует Latitude данного класса в строку в соответствии с переданным форматом. </summary>
			public string LatitudeToString(CoordinateFormat Format)
			{
				return Format.LatitudeToString(this);
			}

			/// <summary> Конвертирует Longitude данного класса в строку в соответствии с текущим форматом. </summary>
			public string LongitudeToString()
			{
				return LongitudeToString(DefaultFormat);
			}

			/// <summary> Конвертирует Longitude данного класса в строку в соответствии с переданным форматом. </summary>
			public string LongitudeToString(CoordinateFormat Format)
			{
				return Format.LongitudeToString(this);
			}

			public override string GetHint(bool nameFromNewLine = false)
			{
				// Данный блок добавляет к подсказке координату в формате телеграммы.
				string coordinate = string.Empty;
				// A point at latitude 0 gets no coordinate line in its hint.
				if (Latitude != 0)
					coordinate = "\r\n" + CoordinateFormat.Telegram15sp.ToString(this).ToLower();
				return base.GetHint(nameFromNewLine) + coordinate;
			}

			/// <summary> Вызов предшественника данного класса <see cref="AirspaceElement.GetHint"/> в обход любых переопределений. </summary>
			public virtual string GetBaseHint(bool nameFromNewLine = false)
			{
				return base.GetHint(nameFromNewLine);
			}

			public override bool Equals(object other)
			{
				if (other is Coordinate)
					return this == (Coordinate)other;
				return false;
			}

			public bool Equals(Coordinate other)
			{
				return this == other;
			}

			public override int CompareTo(Object obj)
			{
				// Ordering compares strings in the current DefaultFormat, so it changes when that
				// format changes.
				return String.Compare(this.ToString(), obj.ToString());
			}

			public override int GetHashCode()
			{
				Lock.AcquireReaderLock(-1);
				// The fraction 0.618… spreads the product X*Y over [0,1). Its fractional part is
				// then scaled to the uint range and shifted into the int range. Example: a
				// fraction of 0.5 gives 2147483647 - 2147483648 = -1.
				double value = 0.61803398874989485 * _x * _y;
				Lock.ReleaseReaderLock();
				value -= Math.Floor(value);
				return Convert.ToInt32(Math.Floor(value * uint.MaxValue) - ((double)Int32.MaxValue + 1));
			}

			/// <summary> Возвращает геоцентрическую широту точки в радианах. </summary>
			public double ComputeGeocentricLatitude()
			{
				// The input is in degrees and the result is in radians.
				return Math.Atan(0.9933066 * Math.Tan(Latitude * Math.PI / 180));
			}

			/// <summary> Вычисляет Latitude и Longitude по X и Y, если необходимо. </summary>
			protected void UpdateGeographical()
			{
				if (!_isGeographicalUpdateRequired)
					return;
				// This runs inside callers' locks. It converts X and Y through the shared
				// projection and then clears the stale flag.
				Projection.ToGeographical(_x, _y, out _latitude, out _longitude);
				_isGeographicalUpdateRequired = false;
			}

			/// <summary> Вычисляет X и Y по Latitude и Longitude. </summary>
			protected void UpdateMathematical()
			{
				// X and Y always follow from the stored latitude and longitude through the current
				// projection.
				Projection.FromGeographical(_latitude, _longitude, out _x, out _y);
			}

			#region Геометрия

				#region Пересечения

					/// <summary> Определяет, лежит ли данная точка вблизи вершин или сторон многоугольника. </summary>
					/// <param name="Hull"> Вершины многоугольника. </param>
					/// <param name="precision"> Допустимое отклонение точки от вершины или стороны. </param>
					/// <returns> Лежит ли точка вблизи границы многоугольника. </returns>
					public bool NearBorder(IList<Coordinate> Hull, double precision = NearPrecision)
					{
						for (int i = 0; i < Hull.Count; i++)
						{
							Coordinate current = Hull[i];
							// A vertex within precision on both axes counts as near. The edge to
							// the previous vertex wraps from index 0 to the last vertex, closing
							// the polygon.
							if ((Math.Abs(X - current.X) < precision) && (Math.Abs(Y - current.Y) < precision))
								return true;
							Coordinate prev;
							if (i > 0)
								prev = Hull[i - 1];
							else
								prev = Hull[Hull.Count - 1];
							// An edge is tested only when the point falls within its X range or
							// its Y range.
							if ( (Math.Min(current.X, prev.X) <= X && X <= Math.Max(current.X, prev.X)) || (Math.Min(current.Y, prev.Y) <= Y && Y <= Math.Max(current.Y, prev.Y)) )
							{
								double k = (prev.Y - current.Y) / (prev.X - current.X);
								double b = current.Y - k * current.X;
								// The residual is measured along Y from the edge's line, or along X
								// for a vertical edge, not perpendicular to it.
								double curLineValue = prev.X == current.X ? X - current.X : k * X - Y + b;
								if (Math.Abs(curLineValue) < precision)
									return true;
							}
						}
						return false;
					}

					/// <summary> Определяет положение данной точки относительно отрезка, заданного двумя точками. </summary>
					/// <param name="P1"> Начальная точка отрезка. </param>
					/// <param name="P2"> Конечная точка отрезка. </param>
					/// <returns> Возвращает позицию относительно отрезка. </returns>
					public CoordinatePosition GetPointPosition(Coordinate P1, Coordinate P2)
					{
						double a = P2.X - P1.X;
						double b = Y - P1.Y;
						double c = P2.Y - P1.Y;
						double d = X - P1.X;
						// The sign of this cross product tells left from right. Rounding to 7
						// places counts near-collinear points as on the line.
						double res = a * b - c * d;
						res = Math.Round(res, 7);
						if (res > 0)
							return CoordinatePosition.Left;
						if (res < 0)
							return CoordinatePosition.Right;
						// For collinear points, the dot product places the point behind P1, at P1,
						// or ahead of it.
						double res2 = a * d + c * b;
						if (res2 < 0)
							return CoordinatePosition.Behind;
						if (res2 == 0)
							return CoordinatePosition.Origin;
						// Squared lengths are compared, and no square root is taken.
						double lenSq = a * a + c * c, pLenSq = d * d + b * b;
						if (lenSq > pLenSq)
							return CoordinatePosition.Between;
						if (lenSq == pLenSq)
							return CoordinatePosition.Destination;
						return CoordinatePosition.Beyond;
					}

					/// <summary> Определяет, лежит ли данный класс внутри многоугольника, заданного координатами. </summary>
					/// <remarks> Суть: Построим тестовый луч из данной точки в
					/// положительном направлении оси OX. Если он пересекает сторону полигона нечётное число раз, то точка лежит внутри, если
					/// чётное - то точка снаружи. </remarks>
					/// <param name="Hull"> Многоугольник. </param>
					/// <returns> Лежит ли точка внутри многоугольника. </returns>
					public bool IsInside(IList<Coordinate> Hull)
					{
						int k = 0;
						// Подсчитываем пересечения луча со сторонами многоугольника.
						Coordinate P1 = new Coordinate(0, 0);
						Coordinate P2 = new Coordinate(0, 0);
						for (int i = 0; i < Hull.Count; i++)
						{
							P1 = Hull[i];
							P2 = Hull[(i + 1) % Hull.Count];
							CoordinatePosition FirstPosOrLineValue = GetPointPosition(P1, P2);
							// Horizontal edges are skipped. A ray toward +X crosses an upward edge
							// when the point is to its left, and a downward edge when the point is
							// to its right.
							if (P1.Y != P2.Y)
							{
								if (Math.Min(P1.Y, P2.Y) <= Y && Y <= Math.Max(P1.Y, P2.Y))
									if ((FirstPosOrLineValue == CoordinatePosition.Right && P1.Y > P2.Y) || (FirstPosOrLineValue == CoordinatePosition.Left && P1.Y < P2.Y))
										k++;
							}
						}
						// An odd number of crossings means the point is inside.
						return (k % 2 == 1);
					}

					/// <summary> Определяет, лежит ли данная точка в пределах двух точек, заданных в качества параметров, с максимальным допуском. </summary>
					/// <param name="First"> Первая точка для вычисления. </param>
					/// <param name="Second"> Вторая точка для вычисления. </param>
					/// <param name="Precision"> Максимальная погрешность для сравнения суммы квадратов расстояний от данной точки до концов
					/// и квадрата расстояния между концами. Если не больше нуля, используется точность по умолчанию. </param>
					/// <returns> Лежит ли точка в пределах отрезка с указанной погрешностью. </returns>
					public bool LiesCloseTo(Coordinate First, Coordinate Second, double Precision)
					{
						if (Precision <= 0)
							Precision = _defaultPrecision;
						// d1² + d2² <= L² holds when the angle at this point is at least 90°,
						// which is a disk with the segment as its diameter. Example: for
						// (0,0)-(10,0), the point (5,5) gives 50+50 = 100 and passes.
						return DistanceSquared(First, this) + DistanceSquared(Second, this) <= DistanceSquared(First, Second) + Precision;
					}

				#endregion Пересечения

			#endregion Геометрия

			/// <summary> Вычисляет координату, являющуюся проекцией точки на прямую, проходящую через переданные точки. </summary>
			public Coordinate ProjectionOnSegment(Coordinate First, Coordinate Second)
			{
				// The locks are taken in the order First, Second, this.
				First.Lock.AcquireReaderLock(-1);
				Second.Lock.AcquireReaderLock(-1);
				Lock.AcquireReaderLock(-1);
				Double px = Second.X - First.X, py = Second.Y - First.Y;
				Double something = Math.Pow(py, 2) / px;
				// This is the foot of the perpendicular from this point onto the line through
				// First and Second, in projected units.
				Double x = px == 0 ? First.X : (px*X + py*Y - py*First.Y + something * First.X) / (something + px);
				Double y = px == 0 ? Y : First.Y + (x - First.X) * py / px;
				First.Lock.ReleaseReaderLock();
				Second.Lock.ReleaseReaderLock();
				Lock.ReleaseReaderLock();
				return new Coordinate(x, y);
			}

			/// <summary> Вычисляет, лежит ли данная точка на отрезке, задаваемом ей параметрами. </summary>
			/// <remarks> Данный метод грубо можно приравнять к методу проверки, лежит ли точка на указанном отрезке. </remarks>
			public bool IsOnLine(Coordinate First, Coordinate Second, double Precision)
			{
				Coordinate intersection = ProjectionOnSegment(First, Second);
				// Squared distances are compared, so no square root is needed.
				if (DistanceSquared(intersection, this) < Math.Pow(Precision, 2))
				{
					// Проекция близка к точке; проверяем, попадает ли она в пределы отрезка по большей из осей.
					double lessX, greaterX;
					// The projected point is bounded along whichever axis the segment spans more,
					// widened by Precision at both ends.
					if (Math.Abs(First.X - Second.X) > Math.Abs(First.Y - Second.Y))
					{
						lessX = Math.Min(First.X, Second.X);
						greaterX = Math.Max(First.X, Second.X);
						return (lessX - Precision <= intersection.X && intersection.X <= greaterX + Precision);
					}
					double lessY = Math.Min(First.Y, Second.Y);
					double greaterY = Math.Max(First.Y, Second.Y);
					return (lessY - Precision <= intersection.Y && intersection.Y <= greaterY + Precision);
				}
				return false;
			}

			/// <summary> Определяет, лежит ли данная точка на одной из точек ломаной или на одном из её отрезков. </summary>
			/// <param name="ValueIndex"> Индекс точки ломаной, на которой лежит данная точка, либо индекс первой точки отрезка,
			/// на котором она лежит; -1, если ни то, ни другое. </param>
			/// <param name="PointHit"> Лежит ли данная точка на одной из точек ломаной. </param>
			/// <returns> Лежит ли данная точка на одной из точек ломаной. </returns>
			public bool DeterminedHitTest(IList<Coordinate> Points, out int ValueIndex, out bool PointHit)
			{
				ValueIndex = -1;
				PointHit = false;
				foreach (Coordinate P in Points)
					if (DistanceSquared(P, this) < 25)
					{
						PointHit = true;
						// IndexOf finds the first element that Equals P, which uses the arc-second
						// comparison.
						ValueIndex = Points.IndexOf(P);
						break;
					}
				if (!PointHit)
					for (int i = 0; i < Points.Count - 1; i++)
						if (IsOnLine(Points[i], Points[i + 1], 3))
						{
							ValueIndex = i;
							break;
						}
				return PointHit;
			}

			public override bool ListDetermineOrder
			{
				get
				{
					return true;
				}
			}

			public override List<string> GetProperties()
			{
				var list = base.GetProperties();
				// MagneticDeclination is added to the base property list.
				list.Add("MagneticDeclination");
				return list;
			}

		#endregion Методы
	}
}

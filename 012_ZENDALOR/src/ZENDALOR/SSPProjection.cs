/*
 * Projects latitude/longitude in degrees onto a plane around a reference point, and back, on a
 * sphere of radius R. The Zero setter caches the reference latitude and longitude, using 0 when
 * Zero is null. Both conversions read only those cached values, so the reference must be set
 * through Zero before converting. FromGeographical builds half-angle tangents of the offsets from
 * the reference, and ToGeographical scales x and y to the unit sphere and recovers the offsets
 * with arctangents.
 */
using System;

namespace ZENDALOR
{
    /// <summary>
    /// азимутальная проекция относительно нуль-координаты
    /// </summary>
    public class SSPProjection : IProjection
    {
        /// <summary>
        /// The copy gets the same Zero object, and its cached angles are recomputed from it.
        /// </summary>
        public SSPProjection Clone()
        {
            return new SSPProjection(_zero);
        }

        private Coordinate _zero;

        /// <summary>
        /// Zero stays null here, so conversions are made about latitude 0, longitude 0.
        /// </summary>
        public SSPProjection()
        {

        }

        public SSPProjection(Coordinate zero)
        {
            Zero = zero;
        }


        public Coordinate Zero
        {
            get { return _zero; }
            set
            {
                _zero = value;
                if (!ReferenceEquals(null, _zero))
                {
                    _zeroLatitude = _zero.Latitude;
                    _zeroLongitude = _zero.Longitude;
                }
                else
                {
                    _zeroLatitude = 0;
                    _zeroLongitude = 0;
                }
            }
        }

        /// <summary>
        /// радиус сферы
        /// </summary>
        private const double R = 6363.635228;

        private const double GradToRad = Math.PI / 180.0;

        private double _zeroLatitude;
        private double _zeroLongitude;


        public string Name
        {
            get { return "SSP"; }
        }

        public ProjectionType Type
        {
            get { return ProjectionType.SSP; }
        }

        public void FromGeographical(double latitude, double longitude, out double x, out double y)
        {
            // These locals shadow the cached fields with radian values, and the fields themselves
            // are not changed.
            double _latitude = latitude * GradToRad;
            double _zeroLatitude = this._zeroLatitude * GradToRad;
            double _longitude = longitude * GradToRad;
            double _zeroLongitude = this._zeroLongitude * GradToRad;

            double SinZeroLatitude = Math.Sin(_zeroLatitude);
            double CosZeroLatitude = Math.Cos(_zeroLatitude);

            double DeltaLongitude = _longitude - _zeroLongitude;
            double DeltaLatitude = _latitude - _zeroLatitude;

            double TanLongitude = Math.Tan(DeltaLongitude / 2);
            double TanLatitude = Math.Tan(DeltaLatitude / 2);

            double g1 = TanLongitude * (SinZeroLatitude + CosZeroLatitude * TanLatitude);
            double g2 = TanLongitude * (CosZeroLatitude - SinZeroLatitude * TanLatitude);

            // Worked example with Zero at (0,0) and a point at latitude 0, longitude 90:
            // TanLongitude is tan 45° = 1 and TanLatitude is 0. That gives g1 = 0, g2 = 1, k = 2R,
            // x = 2R and y = 0. At the reference point itself every tangent is 0, so x = y = 0.
            double k = 2 * R / (1 + g1 * g1);

            x = k * (g2 - TanLatitude * g1);
            y = k * (TanLatitude + g1 * g2);
        }

        public void ToGeographical(double x, double y, out double latitude, out double longitude)
        {
            //конвертируем в радианы
            double _zeroLatitude = this._zeroLatitude * GradToRad;
            double _zeroLongitude = this._zeroLongitude * GradToRad;

            //получаем синусы и косинусы
            double SinZeroLatitude = Math.Sin(_zeroLatitude);
            double CosZeroLatitude = Math.Cos(_zeroLatitude);

            //приводим к координатам на единичной сфере
            double _x = x / R;
            double _y = y / R;

            // Here k is 1 at the plane's origin and falls to 0 where x² + y² reaches 4R².
            double k = 1d - (_x * _x + _y * _y) / 4d;

            //вычисляем угол разности долгот и угол разности широт.
            double tg1 = _x / (CosZeroLatitude * k - SinZeroLatitude * _y);
            // Math.Atan returns only −90° to 90°, so the longitude offset is recovered within that
            // range.
            double fi1 = Math.Atan(tg1);

            double _longitude = _zeroLongitude + fi1;

            double D = Math.Sqrt(1 + tg1 * tg1);

            double tg2 = (CosZeroLatitude * (CosZeroLatitude * _y + SinZeroLatitude * k) - SinZeroLatitude * (CosZeroLatitude * k - SinZeroLatitude * _y) * D) / (SinZeroLatitude * (CosZeroLatitude * _y + SinZeroLatitude * k) + CosZeroLatitude * (CosZeroLatitude * k - SinZeroLatitude * _y) * D);
            double fi2 = Math.Atan(tg2);

            // At x = y = 0, k is 1, tg1 is 0 and D is 1, so tg2 reduces to 0 and the result is
            // exactly the reference point.
            double _latitude = _zeroLatitude + fi2;

            //конвертируем обратно и присваиваем.
            longitude = _longitude / GradToRad;
            latitude = _latitude / GradToRad;

        }
    }
}

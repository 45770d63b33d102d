/*
 * Converts between geographic degrees and Gauss-Kruger plane coordinates in kilometres for a
 * six-degree zone. Here x is the easting, which carries the zone number and a 500 km false
 * easting, and y is the northing. FromGeographical evaluates a closed series for the forward
 * projection. ToGeographical recovers a footpoint latitude from the northing and then corrects it
 * and the zone's central meridian by the easting. Both methods share the origin shift fields:
 * FromGeographical fills them when given Zero's own position, and ToGeographical adds them back
 * before inverting.
 */
using System;

namespace ZENDALOR
{
    public class GaussKrugerProjection : IProjection 
    {
        /// <summary>
        /// These hold Zero's plane position in kilometres and stay zero until Zero itself is
        /// projected, so until then results are not shifted.
        /// </summary>
        protected double _zeroXShift = 0;
        protected double _zeroYShift = 0;

        /// <summary>
        /// Начало координат в этой проекции
        /// </summary>
        public Coordinate Zero { get; set; }

        /// <summary>
        /// Зона (шестиградусная)
        /// </summary>
        public int Zone { get; set; }

        /// <summary>
        /// Перевести координаты из географической СК в эту проекцию
        /// </summary>
        public void FromGeographical(double latitude, double longitude, out double x, out double y)
        {
            double yb = 0;
            double xb = 0;
            double l = 0;
            double l0 = 0;
            double l1 = 0;
            double l2 = 0;
            double l3 = 0;
            double l4 = 0;
            double m = 0;
            double n = 0;
            double v = 0;
            double w = 0;
            double t = 0;
            double ba = 0;
            int col = 0;
            double p = 0;
            latitude = latitude * 0.017453292519943295;
            longitude = longitude * 0.017453292519943295;
            // This is the zone's central meridian in degrees, so Zone 7 gives 7*6-3 = 39.
            double ddd = Zone * 6.0 - 3.0;
            double lkr = ddd * Math.PI / 180;//долготное смещение зоны
            l = longitude - lkr;
            v = Math.Cos(latitude);
            w = v * v;
            t = Math.Sin(latitude);
            ba = t * t;
            l0 = l * l;
            l3 = 21562.267 - (108.973 - 0.612 * w) * w;
            l2 = 6.399698902E+06 - l3 * w;
            l4 = (0.605 * ba + 107.155) * ba + 21346.142;
            n = (l4 * ba) + 6378245.0;
            l3 = 32140.404 - (135.3302 - ((0.7092 - 0.004 * w) * w)) * w;
            l1 = 0.00252 * w + 0.25;
            m = l1 * w - 0.04166;
            l1 = (0.166 * w - 0.084) * w;
            yb = 6.3675584969E+06 * latitude - (l3 - (0.5 + (m + l1 * l0) * l0) * l0 * l2) * t * v;
            p = lkr / 0.01745329252;
            // p is the central meridian converted back to degrees, so (p+3)/6 rounds to Zone
            // itself, e.g. (39+3)/6 = 7.
            col = Convert.ToInt32(Math.Round((p + 3) / 6));
            l2 = 0.00112309 * w + 0.3333333;
            l1 = l2 * w - 0.1666667;
            l3 = 0.1429 * w - 0.1667;
            m = (l3 * w + 0.0361) * w - 0.0002;
            // Adds the false easting of col*1,000,000 + 500,000 metres, e.g. 7,500,000 for zone 7,
            // so a point on the central meridian ends with x = 7500 km.
            xb = ((m * l0 + l1) * l0 + 1) * l * n * v + (10 * col + 5) * 100000;
            x = xb / 1000;
            y = yb / 1000;
            // Projecting the origin's own latitude and longitude stores its position as the shift,
            // so this call must run on Zero before other points are projected with it.
            if (Zero != null && latitude == Zero.Latitude * 0.017453292519943295 && longitude == Zero.Longitude * 0.017453292519943295)
            {
                _zeroXShift = x;
                _zeroYShift = y;
                x = 0;
                y = 0;
            }
            else if (Zero != null)
            {
                x -= _zeroXShift;
                y -= _zeroYShift;
            }
            latitude = latitude * 57.29577951308232;
            longitude = longitude * 57.29577951308232;
        }

        /// <summary>
        /// Перевести координаты из этой проекции в географическую СК
        /// </summary>
        public void ToGeographical(double x, double y, out double latitude, out double longitude)
        {
            double a = 6378245.0;
            double alpha = 111134.86;
            double beta = 0.144297;
            double gamma = 0.000212;
            double delta = 0.0033467;
            double rad2deg = 57.2957795;
            double Bf = 0;
            double Bf_radian = 0;
            double sinBf = 0;
            double cosBf = 0;
            double tgBf = 0;
            double eps = 0;
            double eps2 = 0;
            double zoneLongitude = 0;
            // Adds back the shift FromGeographical subtracted, turning an origin-relative position
            // into absolute zone kilometres before the metre conversion.
            x += _zeroXShift;
            y += _zeroYShift;
            x = x * 1000;
            y = y * 1000;
            // Removes the false easting to get the offset from the central meridian in metres. In
            // zone 7, x = 7500 km gives yy = 0, so the longitude below is exactly 39 and the
            // latitude equals Bf.
            double yy = x - (Zone * 1e6 + 500000);
            zoneLongitude = 6 * Zone - 3;
            // Gives the footpoint latitude in degrees, with y/alpha as the leading term. The sine
            // corrections take arguments converted to radians through rad2deg.
            Bf = y / alpha + beta * Math.Sin(2 * y / alpha / rad2deg) + gamma * Math.Sin(4 * y / alpha / rad2deg);
            Bf_radian = Bf * Math.PI / 180;
            sinBf = Math.Sin(Bf_radian);
            cosBf = Math.Cos(Bf_radian);
            tgBf = Math.Tan(Bf_radian);
            eps = a * (1 + delta * sinBf * sinBf);
            eps2 = Math.Pow((yy / eps), 2);
            longitude = zoneLongitude + (yy * rad2deg) / (eps * cosBf) * (1 - eps2 / 6 - eps2 * tgBf * tgBf / 3);
            latitude = Bf - eps2 * rad2deg * (1 + delta * cosBf * cosBf) * tgBf / 2;
            // Folds the longitude into (-180, 180], so 190 becomes -170 and -180 becomes 180.
            while (longitude > 180)
                longitude = longitude - 360;
            while (longitude <= -180)
                longitude = longitude + 360;
            x = x / 1000;
            y = y / 1000;
            x -= _zeroXShift;
            y -= _zeroYShift;
        }

        public string Name
        {
            get { return "Гаусса-Крюгера"; }
        }

        public ProjectionType Type
        {
            get { return ProjectionType.GaussKruger; }
        }
    }
}

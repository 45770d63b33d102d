using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace BaseCommonLibrary
{
    /// <summary>
    /// Класс, описывающий въезд и съезд на круговое движение
    /// для определения длины и радиуса кругового движения
    /// </summary>
    public class RotationPath
    {
        #region Variables


        /// <summary>
        /// _p1 and _p2 are on the entry line and _p3 and _p4 on the exit line. _p2 and _p3 are
        /// where the path enters and leaves the arc.
        /// </summary>
        PointD _p1, _p2, _p3, _p4, _circleCenter;
        Line _input, _output;
        double _alphaIn, _alphaOut, _r,_length;
        int _turnSide;

        #endregion

        #region Constructors
        /// <summary>
        /// Создание кругового движения
        /// </summary>
        /// <param name="X1">Координата Х первой точки</param>
        /// <param name="Y1">Координата У первой точки</param>
        /// <param name="X2">Координата Х второй точки</param>
        /// <param name="Y2">Координата У второй точки</param>
        /// <param name="X3">Координата Х третьей точки</param>
        /// <param name="Y3">Координата У третьей точки</param>
        /// <param name="X4">Координата Х четвертой точки</param>
        /// <param name="Y4">Координата У четвертой точки</param>
        public RotationPath(double X1, double Y1, double X2, double Y2,double X3,double Y3,double X4,double Y4)
        {
            _p1 = new PointD(X1, Y1);
            _p2 = new PointD(X2, Y2);
            _p3 = new PointD(X3, Y3);
            _p4 = new PointD(X4, Y4);  
            // Order matters: the radius needs the centre and the angles need a nonzero radius.
            // This constructor never calls GetLength, so Length stays 0.
            GetCircleCenter();
            GetCircleRadius();
            GetAngles();
        }
        public RotationPath(double X1, double Y1, double X2, double Y2, double X3, double Y3, double X4, double Y4,bool TurnDir)
        {
            _p1 = new PointD(X1, Y1);
            _p2 = new PointD(X2, Y2);
            _p3 = new PointD(X3, Y3);
            _p4 = new PointD(X4, Y4);
            if (TurnDir == true) { _turnSide = 1; }
            else { _turnSide = 0; }
            GetCircleCenter();
                GetCircleRadius();
                GetAngles();
            GetLength();

            
        }
        /// <summary>
        /// Создание кругового движения
        /// </summary>
        /// <param name="P1">Первая точка</param>
        /// <param name="P2">Вторая точка</param>
        /// <param name="P3">Третья точка</param>
        /// <param name="P4">Четвертая точка</param>
        public RotationPath(PointD P1, PointD P2, PointD P3, PointD P4)
        {
            _p1 =P1;
            _p2 = P2;
            _p3 = P3;
            _p4 = P4;
            GetCircleCenter();
            GetCircleRadius();
            GetAngles();
        }
        /// <summary>
        /// Создание кругового движения по входу и выходу на круговое движение
        /// </summary>
        /// <param name="X2">Координата Х первой точки</param>
        /// <param name="Y2">Координата У первой точки</param>
        /// <param name="X3">Координата Х второй точки</param>
        /// <param name="Y3">Координата У второй точки</param>
        /// <param name="CenterX">Координата Х центра кругового движения</param>
        /// <param name="CenterY">Координата У центра кругового движения</param>
        public RotationPath(double X2, double Y2, double X3, double Y3,double CenterX,double CenterY)
        {
            // _p1 and _p4 stay null here, so GetCircleCenter must not be called for paths built
            // with a given centre.
            _p2 = new PointD(X2, Y2);
            _p3 = new PointD(X3, Y3);
            _circleCenter = new PointD(CenterX, CenterY);
            GetCircleRadius();
            GetAngles();
        }
        //добавил для создания Круговых маршрутов
        public RotationPath(double X2, double Y2, double X3, double Y3, double CenterX, double CenterY,string TurnDir)
        {
            _p2 = new PointD(X2, Y2);
            _p3 = new PointD(X3, Y3);
            _circleCenter = new PointD(CenterX, CenterY);

            // Any other string leaves _turnSide at 0, the same as "RT".
            if(TurnDir=="RT"){_turnSide = 0;}
            if(TurnDir=="LT"){_turnSide = 1;}
            GetCircleRadius();
            GetAngles();
            GetLength();
        }

        public RotationPath(double X2, double Y2, double X3, double Y3, double CenterX, double CenterY, int TurnDir)
        {
            _p2 = new PointD(X2, Y2);
            _p3 = new PointD(X3, Y3);
            _circleCenter = new PointD(CenterX, CenterY);

            _turnSide = TurnDir;
           
            GetCircleRadius();
            GetAngles();
            GetLength();
        }
        public RotationPath(double X2, double Y2, double X3, double Y3, double CenterX, double CenterY, bool TurnDir)
        {
            _p2 = new PointD(X2, Y2);
            _p3 = new PointD(X3, Y3);
            _circleCenter = new PointD(CenterX, CenterY);

            if (TurnDir) { _turnSide = 1; }
            else { _turnSide = 0; }

            GetCircleRadius();
            GetAngles();
            GetLength();
        }
        #endregion

        #region Counters
        /// <summary>
        /// Определение центра кругового движения по четырем точкам
        /// </summary>
        /// <returns>Центр кругового движения</returns>
        PointD GetCircleCenter()
        {
            _input = Line.LineFromTwoPoints(_p1, _p2);
            _output = Line.LineFromTwoPoints(_p3, _p4);
            if (!Line.IsParallel(_input, _output))
            {
                // The centre is where the perpendiculars to the entry line at _p2 and to the exit
                // line at _p3 meet. Each perpendicular goes through a point on its own line, so
                // GetPerpendicularLine returns a line.
                _circleCenter = Line.GetInteresectionPoint(Line.GetPerpendicularLine(_input, _p2), Line.GetPerpendicularLine(_output, _p3));
                return _circleCenter;
            }
            else
            {
                // With parallel entry and exit lines, a centre exists only when both
                // perpendiculars coincide; it is then taken as the midpoint of _p2 and _p3.
                // Otherwise the centre is null and the radius and angles stay 0.
                if (Line.GetPerpendicularLine(_input, _p2) == Line.GetPerpendicularLine(_output, _p3))
                {
                    _circleCenter = new PointD((_p2.X + _p3.X) / 2, (_p2.Y + _p3.Y) / 2);
                    return _circleCenter;
                }
                return null;
            }            
            
        }
        /// <summary>
        /// Определение радиуса кругового движения
        /// </summary>
        /// <returns>Радиус кругового движения</returns>
        double GetCircleRadius()
        {
            if (_circleCenter != null)
            {
                // The radius is measured from _p2 only; _p3 is assumed to be at the same distance.
                _r = Math.Sqrt(Math.Pow(_p2.X - _circleCenter.X, 2) + Math.Pow(_p2.Y - _circleCenter.Y, 2));
                return _r;
            }
            return 0;
        }
        /// <summary>
        /// Определение входого азимута кругового движения
        /// </summary>
        /// <returns>Входной азмиут кругового движения</returns>
        double GetAngleIn()
        {
            if (_circleCenter != null && _r != 0)
            {
                // This is an azimuth in radians, counted from the +Y axis toward +X. A point due
                // east of the centre gives pi/2 - 0 = pi/2.
                _alphaIn = Math.PI / 2 - Math.Atan2((_p2.Y - _circleCenter.Y),(_p2.X - _circleCenter.X));
                return _alphaIn;
            }
            return 0;
        }
        /// <summary>
        /// Определение выходного азимута кругового движения
        /// </summary>
        /// <returns>Выходной азимут кругового движения</returns>
        double GetAngleOut()
        {
            if (_circleCenter != null && _r != 0)
            {
                _alphaOut = Math.PI / 2 - Math.Atan2((_p3.Y - _circleCenter.Y), (_p3.X - _circleCenter.X));
                return _alphaOut;
            }
            return 0;
        }
        /// <summary>
        /// Определение входного и выходного азимутов кругового движения
        /// </summary>
        void GetAngles()
        {
            _alphaIn = GetAngleIn();
            _alphaOut = GetAngleOut();
        }
        /// <summary>
        /// Angle swept from the entry azimuth to the exit azimuth in the given direction, in [0, 2pi).
        /// </summary>
        double GetSweep(bool clockwise)
        {
            double d = clockwise ? _alphaOut - _alphaIn : _alphaIn - _alphaOut;
            d = d % (2 * Math.PI);
            if (d < 0) { d += 2 * Math.PI; }
            return d;
        }
        void GetLength()
        {
			double angle;
			// Turn side 0 sweeps clockwise (azimuth grows), any other side sweeps counterclockwise.
			// Example: a clockwise turn whose exit azimuth is 90 degrees past the entry on r = 10 gives (pi/2)*10 ≈ 15.7.
			if (_turnSide==0) { angle = GetSweep(true); } else { angle = GetSweep(false); }
            _length = angle * _r;
            
        }
        #endregion

        #region Methods

        public PointD GetPositionByTime(DateTime InTime, DateTime OutTime, DateTime Time, bool AsClock)
        {
            return getpositionbytime(InTime, OutTime, Time, AsClock);
        }

        public void GetPositionByTime(DateTime InTime, DateTime OutTime, DateTime Time, bool AsClock, out double X, out double Y)
        {
            var temp = getpositionbytime(InTime, OutTime, Time, AsClock);
            X = temp.X;
            Y = temp.Y;
        }
        #endregion

        #region properties
        public PointD PointIn
        {
            get { return _p2; }
        }

        public PointD PointOut
        {
            get { return _p3; }
        }

        public PointD CircleCenter
        {
            get { return _circleCenter; }
        }

        public double Radius
        {
            get { return _r; }
        }

        public double AngelIn
        {
            get { return _alphaIn; }
        }

        public double AngelOut
        {
            get { return _alphaOut; }
        }

        public double Length
        {
            get { return _length; }
        }
        #endregion
        /// <summary>
        /// Returns null unless OutTime is after InTime. The times are not clamped, so a Time
        /// outside the interval extrapolates around the circle. The sweep angle is worked out here
        /// again and does not use Length.
        /// </summary>
        PointD getpositionbytime(DateTime InTime,DateTime OutTime, DateTime Time, bool AsClock)
        {
            if (OutTime <= InTime) { return null; }
            if (Time == InTime) { return _p2; }
            if (Time == OutTime) { return _p3; }
            PointD _resPoint;
            double angle = 0;
            double angle2, length;
            TimeSpan length2, length3;
            double tplen;
            Line l1 = Line.LineFromTwoPoints(_circleCenter, PointIn);
            Line l2 = Line.LineFromTwoPoints(_circleCenter, PointOut);
            PointPosition zz = RegionService.GetPointPosition(_circleCenter.X, _circleCenter.Y, PointIn.X, PointIn.Y, PointOut.X, PointOut.Y);
            // This is tan of the angle between the two radii. The sweep itself is taken from the
            // azimuths in the AsClock direction.
            var num = (l1.K - l2.K) / (1 + l2.K * l1.K);
            // A null result (a vertical radius) or zero lands in the special cases below;
            // they also take the sweep from the azimuths.
            if (num != null && num.Value != 0.0)
            {
                angle = GetSweep(AsClock);
            }
            else if (l1.K == null && l2.K == 0.0 || l2.K == null && l1.K == 0.0)
            {
                if (zz == PointPosition.Left)
                {
                    angle = GetSweep(AsClock);
                }
                else if (zz == PointPosition.Right)
                {
                    angle = GetSweep(AsClock);
                }
            }
            else if (_p2.X != _p3.X || _p2.Y != _p3.Y)
            {
                angle = GetSweep(AsClock);
            }
            length = angle * _r;
            length2 = OutTime - InTime;
            length3 = Time - InTime;
            tplen = length * length3.TotalMilliseconds / length2.TotalMilliseconds;
            // angle2 reduces to angle times the elapsed fraction; halfway through a pi sweep gives
            // pi/2.
            angle2 = tplen * angle / length;
            double tanRes;
            if (AsClock)
            {
                // Atan2 of centre minus point plus pi gives the polar angle of _p2 from the
                // centre. AsClock subtracts the sweep, which is clockwise in a y-up frame.
                tanRes = Math.Atan2(_circleCenter.Y - _p2.Y, _circleCenter.X - _p2.X) - angle2 + Math.PI;
            }
            else
            {
                tanRes = Math.Atan2(_circleCenter.Y - _p2.Y, _circleCenter.X - _p2.X) + angle2 + Math.PI;
            }

            _resPoint = new PointD(_circleCenter.X + _r * Math.Cos(tanRes), _circleCenter.Y + _r * Math.Sin(tanRes));
            return _resPoint;
        }
    }

    /// <summary>
    ///Отрезок - часть прямой, проходящей через две точки (начало и конец)
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(ExpandConverter))]
    public class Segment
    {
        #region Fields
        double _x1;
        double _y1;
        double _x2;
        double _y2;
        double _length;
        #endregion

        #region Contructors
        public Segment()
		{
		}

        /// <summary>
        /// отрезок из двух координатных пар
        /// </summary>
        /// <param name="lineStartX">Х координата начала линии</param>
        /// <param name="lineStartY">Y координата начала линии</param>
        /// <param name="lineEndX">Х координата конца линии</param>
        /// <param name="lineEndY">Y координата конца линии</param>
        public Segment(double lineStartX, double lineStartY, double lineEndX, double lineEndY)
        {
            _x1 = lineStartX;
            _x2 = lineEndX;
            _y1 = lineStartY;
            _y2 = lineEndY;
            _length = Math.Sqrt(Math.Pow(Math.Abs(_x1 - _x2), 2) + Math.Pow(Math.Abs(_y1 - _y2), 2));
        }

        public override string ToString()
        {
            return base.ToString();
        }
        #endregion

        #region Properties
        public double X1
        {
            get { return _x1; }
            set { _x1 = value; }
        }

        public double Y1
        {
            get { return _y1; }
            set { _y1 = value; }
        }

        public double X2
        {
            get { return _x2; }
            set { _x2 = value; }
        }

        public double Y2
        {
            get { return _y2; }
            set { _y2 = value; }
        }

        public double Length
        {
            get { return _length; }
            set { _length = value; }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Returns the crossing only when it lies within both segments' x and y ranges. Returns
        /// null for parallel lines or a zero-length segment.
        /// </summary>
        public static PointD GetInteresectionPoint(PointD p11, PointD p12, PointD p21, PointD p22)
        {
            return GetInteresectionPoint(p11.X, p11.Y, p12.X, p12.Y, p21.X, p21.Y, p22.X, p22.Y);
        }

        /// <summary>
        /// Определение точки пересечения двух линий по координатам (получение координат первой входной пары точек и второй входной пары точек)
        /// </summary>
        /// <param name="line1startX">Х-координата первой точки первой линии</param>
        /// <param name="line1startY">Y-координата первой точки первой линии</param>
        /// <param name="line1endX">Х-координата второй точки первой линии</param>
        /// <param name="line1endY">Y-координата второй точки первой линии</param>
        /// <param name="line2startX">Х-координата первой точки второй линии</param>
        /// <param name="line2startY">Y-координата первой точки второй линии</param>
        /// <param name="line2endX">Х-координата второй точки второй линии</param>
        /// <param name="line2endY">Y-координата второй точки второй линии</param>
        /// <returns>Точка пересечения линий</returns>
        public static PointD GetInteresectionPoint(double line1startX, double line1startY, double line1endX, double line1endY, double line2startX, double line2startY, double line2endX, double line2endY)
        {
            //находим прямые по координатам
            Line line1 = Line.LineFromTwoPoints(line1startX, line1startY, line1endX, line1endY);
            Line line2 = Line.LineFromTwoPoints(line2startX, line2startY, line2endX, line2endY);

            //находим точки пересечения
            PointD pointIncersection = Line.GetInteresectionPoint(line1, line2);
            if (ReferenceEquals(null, pointIncersection)) return null;

            if (!Utils.ValueBetween(pointIncersection.X, line1startX, line1endX)) return null;
            if (!Utils.ValueBetween(pointIncersection.Y, line1startY, line1endY)) return null;

            
            if (!Utils.ValueBetween(pointIncersection.X, line2startX, line2endX)) return null;
            if (!Utils.ValueBetween(pointIncersection.Y, line2startY, line2endY)) return null;

            return pointIncersection;
        }

        public static PointD GetInteresectionPoint(Segment S1, Segment S2)
        {
            return GetInteresectionPoint(S1.X1, S1.Y1, S1.X2, S1.Y2, S2.X1, S2.Y1, S2.X2, S2.Y2);
        }

        /// <summary>
        /// Tests the segment against the four box edges in order: bottom, right, top, left. A
        /// crossing at a corner can be added twice.
        /// </summary>
        public static List<PointD> GetInteresectionPoint(Bounds bounds, double lineStartX, double lineStartY, double lineEndX, double lineEndY)
        {
            PointD P;
            List<PointD> Res = new List<PointD>();
            P = GetInteresectionPoint(lineStartX, lineStartY, lineEndX, lineEndY, bounds.MinX, bounds.MinY, bounds.MaxX, bounds.MinY);
            if (!ReferenceEquals(null, P)) { Res.Add(P); }
            P = GetInteresectionPoint(lineStartX, lineStartY, lineEndX, lineEndY, bounds.MaxX, bounds.MinY, bounds.MaxX, bounds.MaxY);
            if (!ReferenceEquals(null, P)) { Res.Add(P); }
            P = GetInteresectionPoint(lineStartX, lineStartY, lineEndX, lineEndY,  bounds.MaxX, bounds.MaxY, bounds.MinX, bounds.MaxY);
            if (!ReferenceEquals(null, P)) { Res.Add(P); }
            P = GetInteresectionPoint(lineStartX, lineStartY, lineEndX, lineEndY, bounds.MinX, bounds.MaxY, bounds.MinX, bounds.MinY);
            if (!ReferenceEquals(null, P)) { Res.Add(P); }
            return Res;            
        }
        #endregion

    }
}

using System;
using System.ComponentModel;

using BaseCommonLibrary;

namespace ZENDALOR
{
    /// <summary>
    /// Если множественные сообщения, вышеперечисленные группы включаются множество раз, до тех пор пока информация одного сообщения не подходит к след.
    /// Пример множество групп числа часов ожидания в 12'ой строчке:
    /// RTE/LSTAR 27 N0000F000 SAABA UZ66W UZ920 SAKHA ..............
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(ExpandConverter))]
    public class RouteInfo
    {
        //атрибуты
        public double OrthodromicsLenght
        {
            get { return _orthodromicsLenght; }
            set { _orthodromicsLenght = value; }
        }
        //переменные класса
        private readonly EventedList<FlightPoint> _routePoints = new EventedList<FlightPoint>();
        /// <summary>
        /// The list instance is fixed; callers change its contents, not the reference.
        /// </summary>
        public EventedList<FlightPoint> RoutePoints
        {
            get { return _routePoints; }
        }
        private double _orthodromicsLenght;

        /// <summary>
        /// Gives the route points as text through Utils.ObjetcsListToString.
        /// </summary>
        public override string ToString()
        {
            return Utils.ObjetcsListToString(_routePoints);
        }
    }
}

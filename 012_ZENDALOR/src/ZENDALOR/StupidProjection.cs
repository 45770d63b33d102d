using System;

namespace ZENDALOR
{
    public class StupidProjection : IProjection
    {
        /// <summary>
        /// «Тупо» присваивает значения широты и долготы в соответствующие значения x и y
        /// </summary>
        public void FromGeographical(double latitude, double longitude, out double x, out double y)
        {
            // Longitude goes to x and latitude to y, so x is the horizontal axis.
            x = longitude;
            y = latitude;
        }

        /// <summary>
        /// «Тупо» присваивает значения x и y в соответствующие значения широты и долготы
        /// </summary>
        public void ToGeographical(double x, double y, out double latitude, out double longitude)
        {
            // Exact inverse of FromGeographical: a round trip returns the same numbers.
            longitude = x;
            latitude = y;
        }


        /// <summary>
        /// Type, not Name, identifies the projection in code; Name is display text.
        /// </summary>
        public string Name
        {
            get { return "Тупое присваивание"; }
        }

        /// <summary>
        /// Всегда возвращает <see cref="ProjectionType.Stupid"/>
        /// </summary>
        public ProjectionType Type
        {
            get { return ProjectionType.Stupid; }
        }
    }
}

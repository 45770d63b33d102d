using System;
using BaseCommonLibrary;

namespace ZENDALOR
{
    /// <summary>
    /// Представляет информацию о доклад экипажа
    /// </summary>
    [Serializable]
    public struct FlightReport
    {
        /// <summary>
        /// FlightReport is a struct, so assigning or passing it copies every field. Changing a copy
        /// does not change the report it was taken from.
        /// </summary>
        public FlightPoint Point;
        /// <summary>
        /// Время прохода обновленных координат
        /// </summary>
        public DateTime ATO;
        /// <summary>
        /// Путевая скорость на момент изменения
        /// </summary>
        public double Speed;
        /// <summary>
        /// Высота на момент изменения
        /// </summary>
        public double Altitude;
        /// <summary>
        /// Следующая точка
        /// </summary>
        public FlightPoint NextPoint;
        /// <summary>
        /// Расчитанное время пролета
        /// </summary>
        public DateTime NextETO;
        /// <summary>
        /// Посадка на контрольной точке (если 0 - посадки не будет)
        /// </summary>
        public TimeSpan LandTime;
        /// <summary>
        /// Доклад разбраный в ХХГХХХХ
        /// </summary>
        public string Report;
        /// <summary>
        /// Тип доклада
        /// </summary>
        public FlightChangedItem Type;
    }
}

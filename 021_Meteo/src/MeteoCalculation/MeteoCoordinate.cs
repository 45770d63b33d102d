/*
 * Represents one point on a regular latitude/longitude grid. It finds the grid cell holding the
 * point and the point's fractional offsets inside that cell, fetches the wind for that cell either
 * through an IMeteoDataConnection or from MeteoStorage, and lists the cells surrounding the point.
 * The offsets and CellId depend on the grid step, so calcCellId has to run again whenever the step
 * or the coordinates change; MeteoSegment does this when it assigns points or switches between
 * forecast and climate data.
 */
using System;
using System.Collections.Generic;
using ZENDALOR;

namespace Meteo.MeteoCalculation
{
    public class MeteoCoordinate
    {

        /// <summary>
        /// Взаимосвязанные поля САЙДЭФФЕКТ
        /// </summary>
        public double Latitude;
        public double Longitude;

        /// <summary>
        /// 1-based index in rows of 288 cells, one row per latitude band; set only by calcCellId.
        /// </summary>
        public int CellId;

        public BaseMeteoCell Wind;
        /// <summary>
        /// Offsets from the cell's lower edge as a fraction of one grid step; passed to the
        /// connection and tested by GetCellsId.
        /// </summary>
        private double Dlong;
        private double Dlat;

        /// <summary>
        /// Конструктор - Создание экземпляра класса
        /// </summary>
        /// <param name="latitude">Широта</param>
        /// <param name="longitude">Лонгитюд</param>
        /// <param name="gridStep">Шаг сетки</param>
        /// <param name="_session">Соединение с источником метеоданных</param>
        public MeteoCoordinate(double latitude, double longitude, double gridStep, IMeteoDataConnection _session)
        {
            bindAttributes(latitude, longitude, gridStep);
        }

        private void bindAttributes(double latitude, double longitude, double gridStep)
        {
            Latitude = latitude;
            Longitude = longitude;
            calcCellId(gridStep);
            Wind = new BaseMeteoCell();
        }

        /// <summary>
        /// Конструктор - Создание экземпляра класса из координаты
        /// Копирует широту и лонгитюд + считает поле CellId
        /// </summary>
        /// <param name="inCoord"></param>
        /// <param name="gridStep"></param>
        /// <param name="_session"></param>
        public MeteoCoordinate(Coordinate inCoord, double gridStep, IMeteoDataConnection _session)
        {
            bindAttributes(inCoord.Latitude, inCoord.Longitude, gridStep);
        }

        public int calcCellId(double gridStep)
        {
            double CellLongitude = Math.Floor(Longitude / gridStep) * gridStep;
            Dlong = (Longitude - CellLongitude) / gridStep;

            double CellLatitude = Math.Floor(Latitude / gridStep) * gridStep;
            Dlat = (Latitude - CellLatitude) / gridStep;
            // Example: step 2.5 at latitude 55.75, longitude 37.6 gives the cell corner 55, 37.5,
            // Dlat 0.3, Dlong 0.04 and CellId 288*22 + 15 + 1 = 6352.
            CellId = (int)((288.0 * (CellLatitude / gridStep)) + (CellLongitude / gridStep) + 1);
            return CellId;
        }
        #region Получение метеоданных (с сервера/из файла)
        /// <summary>
        /// Every fetch replaces Wind, so a missing result leaves Wind null and returns false.
        /// </summary>
        public bool GetDataWind(int altitude, int forecast, int MConfId, IMeteoDataConnection conn)
        {
            Wind = conn.GetDataWind(CellId, altitude, forecast, MConfId, Dlat, Dlong);
            return !(object.ReferenceEquals(Wind, null));
        }
        /// <summary>
        /// Storage lookups use the cell id alone; only the connection receives the offsets.
        /// </summary>
        public bool GetDataWind(int altitude, int forecast)
        {
            Wind = MeteoStorage.MeteoDataStorage.GetWind(CellId, altitude, forecast);
            return !(object.ReferenceEquals(Wind, null));
        }
        public bool GetClimWind(int altitude, DateTime flyDate)
        {
            Wind = MeteoStorage.MeteoClimStorage.GetWind(CellId, altitude, flyDate);
            return !(object.ReferenceEquals(Wind, null));
        }
        public bool GetClimWind(int altitude, DateTime flyDate, int MConfId, IMeteoDataConnection conn)
        {
            Wind = conn.GetClimWind(CellId, altitude, flyDate, MConfId, Dlat, Dlong);
            return !(object.ReferenceEquals(Wind, null));
        }
        #endregion
        /// <summary>
        /// From the example cell 6352 with both offsets nonzero this yields 6352, 6353, 6640 and
        /// 6641: +1 is the next column, +288 the next row. A point lying exactly on a grid line
        /// drops the neighbours across that line.
        /// </summary>
        public List<int> GetCellsId()
        {
            List<int> ids = new List<int>();
            ids.Add(CellId);
            //двойное равно (не погрешность!!) в методе цеп нет вычислений, лишь загуглка значения (не может быть погрешностей!)
            if (Dlat == 0 && Dlong == 0)
                return ids;
            else if (Dlat == 0)
            {
                ids.Add(CellId + 1);
                return ids;
            }
            else if (Dlong == 0)
                ids.Add(CellId + 288);
            else if (Dlong != 0 && Dlat != 0)
            {
                ids.Add(CellId + 1);
                ids.Add(CellId + 288);
                ids.Add(CellId + 289);
            }
            return ids;
        }
    }
}

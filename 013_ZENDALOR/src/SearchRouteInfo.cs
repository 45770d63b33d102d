using System;
using System.Collections.Generic;

using BaseCommonLibrary;

namespace ZENDALOR
{
    /// <summary>
    /// Описывает параметры поиска маршрутов
    /// </summary>
    [
        Serializable,
        System.ComponentModel.TypeConverter(typeof(ExpandConverter))
    ]
    public class SearchRouteInfo
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public SearchRouteInfo()
        {
            // Defaults: no middle points, both international and inner segments allowed, the Calc
            // method and at most 10 results. UseMeteo and AirwaySegmentsByPermission start false,
            // and the airports, points and dates start null.
            MiddlePoints = new List<MapPoint>();
            
            InternationalAirwaySegments = true;
            InnerAirwaySegments = true;
            
            SearchMethod = SearchRouteMethod.Calc;
            MaxResultsCount = 10;
        }


        #region Простые свойства

        /// <summary>
        /// Аэропорт вылета
        /// </summary>
        public Airport Departure
        { 
            get; 
            set; 
        }

        /// <summary>
        /// Аэропорт назначения
        /// </summary>
        public Airport Destination
        { 
            get; 
            set; 
        }

        /// <summary>
        /// Точка входа
        /// </summary>
        public MapPoint PointIn
        {
            get;
            set;
        }

        /// <summary>
        /// Точка выхода
        /// </summary>
        public MapPoint PointOut
        {
            get;
            set;
        }

        /// <summary>
        /// Указатель на точку, которая юудет начинать поиск ВТ.
        /// Если точка входа не задана, то берется аэропорт вылета
        /// </summary>
        public MapPoint From
        {
            // Falls back to Departure (an Airport, so a MapPoint) when PointIn is null. Returns
            // null when both are null.
            get
            {
                if (object.ReferenceEquals(null, PointIn))
                {
                    return Departure;
                }
                return PointIn;
            }
        }

        /// <summary>
        /// Указатель на точку, котока будет являться концом ВТ.
        /// Если точка выхода не задана, то берется аэропрт назначения
        /// </summary>
        public MapPoint To
        {
            // Falls back to Destination when PointOut is null. Returns null when both are null.
            get
            {
                if (object.ReferenceEquals(null, PointOut))
                {
                    return Destination;
                }
                return PointOut;
            }
        }


        /// <summary>
        /// МинДата
        /// </summary>
        public DateTime? MinDate
        {
            // Nullable, so either bound may be left unset.
            get;
            set;
        }

        /// <summary>
        /// МаксДата
        /// </summary>
        public DateTime? MaxDate
        {
            get;
            set;
        }

        /// <summary>
        /// Авиакомпания
        /// </summary>
        public Company AirCompany
        {
            get;
            set;
        }

        /// <summary>
        /// Тип воздушного судна
        /// </summary>
        public AircraftType AircraftType
        {
            get;
            set;
        }


        /// <summary>
        /// Список точек маршрута, которые будут включены в ВТ
        /// </summary>
        public List<MapPoint> MiddlePoints
        {
            // The setter accepts any list, null included, in place of the default empty list.
            get;
            set;
        }

        /// <summary>
        /// Указывает на то,что необходимо учитывать данные метео обстановки
        /// </summary>
        public bool UseMeteo
        {
            get;
            set;
        }

        /// <summary>
        /// Указывает на то, что необходимо учитывать международные
        /// сегменты воздушных трасс
        /// </summary>
        public bool InternationalAirwaySegments 
        { 
            get;
            set;
        }

        /// <summary>
        /// Указывает на то, что необходимо учитывать внутренние 
        /// сегменты воздушных трасс
        /// </summary>
        public bool InnerAirwaySegments 
        { 
            get;
            set;
        }

        public bool AirwaySegmentsByPermission 
        { 
            get;
            set;
        }


        /// <summary>
        /// Метод поиска маршрута
        /// </summary>
        public SearchRouteMethod SearchMethod 
        { 
            get;
            set;
        }

        public int MaxResultsCount 
        { 
            get;
            set;
        }
        #endregion //Простые свойства
    }
}

namespace ControlsAndWindows.ARM_RPL
{
    /// <summary>
    /// Представляет фильтр рейса и информацию о фильтре.
    /// </summary>
    internal class RPL_ComplexFilterData
    {
        #region Рейс

        /// <summary>
        /// Авиакомпания.
        /// </summary>
        public string fltAirCompany;

        /// <summary>
        /// Номер рейса.
        /// </summary>
        public string fltFlightNumber;

        /// <summary>
        /// Тип ВС.
        /// </summary>
        public string fltCraftType;

        /// <summary>
        /// Дни выполнения рейса.
        /// </summary>
        public string fltWeekDays;


        #endregion

        #region Маршрут

        /// <summary>
        /// аэропорт вылета.
        /// </summary>
        public string fltAirport_Departure;

        /// <summary>
        /// аэропорт назначения.
        /// </summary>
        public string fltAirport_Destination;

        /// <summary>
        /// Оборудование.
        /// </summary>
        public string fltEquipment;

        /// <summary>
        /// источник маршрута.
        /// </summary>
        public string fltRPLSource;

        /// <summary>
        /// Является международным.
        /// </summary>
        public bool fltRPLIsInternational;

        /// <summary>
        /// Выполняется внутри одного государства.
        /// </summary>
        public bool fltRPLIsInternal;

        /// <summary>
        /// является транзитным.
        /// </summary>
        public bool fltRPLIsTransit;

        /// <summary>
        /// выполняется внутри зоны одного регионального центра ОВД.
        /// </summary>
        public bool fltRPLIsInZone;

        /// <summary>
        /// Время актуального действия маршрута (С-По).
        /// </summary>
        public string fltRPLPeriod_ActualOnInterval_BeginDate;

        /// <summary>
        /// Время актуального действия маршрута (С-По).
        /// </summary>
        public string fltRPLPeriod_ActualOnInterval_EndDate;

        /// <summary>
        /// Время начала действия маршрута.
        /// </summary>
        public string fltRPLPeriod_From_BeginDate;

        /// <summary>
        /// Время начала действия маршрута.
        /// </summary>
        public string fltRPLPeriod_From_EndDate;

        /// <summary>
        /// Время окончания действия маршрута.
        /// </summary>
        public string fltRPLPeriod_Until_BeginDate;

        /// <summary>
        /// Время окончания действия маршрута.
        /// </summary>
        public string fltRPLPeriod_Until_EndDate;

        /// <summary>
        /// Кто выполнил последние изменения маршрута.
        /// </summary>
        public string fltRPLModify_Who;

        /// <summary>
        /// Дата и время вноса последних изменений маршрута.
        /// </summary>
        public string fltRPLModify_Date;

        /// <summary>
        /// Входные ворота маршрута.
        /// </summary>
        public string fltRPLGateIn;

        /// <summary>
        /// Выходные ворота маршрута.
        /// </summary>
        public string fltRPLGateOut;

        /// <summary>
        /// Список точек маршрута.
        /// </summary>
        public string fltRPLPoints;

        /// <summary>
        /// Список ОВД РЦ.
        /// </summary>
        public string fltRPLRC;

        /// <summary>
        /// Список ОВД ЗЦ.
        /// </summary>
        public string fltRPLZC;

        #endregion

        #region Сложный фильтр

        /// <summary>
        /// Маршруты с некорректным использованием маршрутных точек или направлений.
        /// </summary>
        public bool fltRPLComplex_RplWithUncorrectRoute;

        /// <summary>
        /// Мырщруты содержашие доп. информацию для пилотов по выполению маршрута.
        /// </summary>
        public bool fltRPLComplex_RplWithNavigatorNotes;

        /// <summary>
        /// Рейсы, не имеющие маршрута заявки.
        /// </summary>
        public bool fltRPLComplex_RplWithoutMainRoute;

        /// <summary>
        /// Рейсы, имеющие запасные варианты маршрута заявки.
        /// </summary>
        public bool fltRPLComplex_RplWithAlternativeRoutes;

        /// <summary>
        /// Флаг применение фильтра "Некорректные маршруты".
        /// </summary>
        public bool fltRPLComplex_NotValidRpl;

        /// <summary>
        /// Кратковременные маршруты.
        /// </summary>
        public bool fltRPLComplex_TemporaryRPL;

        /// <summary>
        /// Маршруты не согласованные по РФПЛ.
        /// </summary>
        public bool fltRPLComplex_NotApprovedRform;

        /// <summary>
        /// Маршруты, запрещенные к использованию на территории РФ.
        /// </summary>
        public bool fltRPLComplex_ProhibitedRPL;

        #endregion
    }
}

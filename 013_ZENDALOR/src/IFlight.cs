using System;
using System.Collections.Generic;
using BaseCommonLibrary;

namespace ZENDALOR
{
    #region Object: IDataConnection
    /// <summary>
    /// This is the storage contract for telegrams, flights and the airspace structure used by the
    /// telegram processing code.
    /// </summary>
    public interface IDataConnection
    {
        /// <summary>
        /// Callers should check the result before using the other members.
        /// </summary>
        bool Open();
        void LoadAirspaceStructure(Map map, DateTime date);
        /// <summary>
        /// Selects telegrams by both a date range and an ID range.
        /// </summary>
        List<Telegram> GetTelegrams(DateTime dateFrom, DateTime dateTo, long startID, long endID);
        void AddOrUpdateTelegram(Telegram tlg);
        void SendTelegram(Telegram tlg);
        void ChangeTelegramProcessState(List<Telegram> tlgs, TelegramProcessState state);
        void ChangeTelegramReadedState(List<Telegram> tlgs, bool readed);
        /// <summary>
        /// Sets the read flag and the process state in one call, instead of calling the two
        /// separate methods.
        /// </summary>
        void ChangeTelegramState(List<Telegram> tlgs, bool readed, TelegramProcessState state);
        int GetTaxiTime(int ID, DateTime Date);
        /// <summary>
        /// Every filter parameter is optional and defaults to null.
        /// </summary>
        List<Flight> GetFlights(DateTime? flyDate = null, string number = null, string depAP = null, string destAP = null, string acft = null, string reg = null);
        /// <summary>
        /// doTransaction defaults to true. Passing false lets the caller group several saves inside
        /// its own transaction.
        /// </summary>
        void AddOrUpdateFlight(Flight flight, bool doTransaction = true);
        void LinkFlightWithTelegram(Flight f, Telegram telegram);
        bool CheckConnected();
    }
    #endregion

    #region Object: IFlightSource
    /// <summary>
    /// A source of change to a flight plan, carrying a caption, the change text and the time of the
    /// change.
    /// </summary>
    public interface IFlightSource
    {
        /// <summary>
        /// Заголовок
        /// </summary>
        string Caption { get; }
        /// <summary>
        /// Текст о изменении
        /// </summary>
        string Text { get; set; }
        /// <summary>
        /// Дата изменения
        /// </summary>
        DateTime ModificationDate { get; set; }
    }
    #endregion

    #region Object: IFlightRplResolver
    /// <summary>
    /// This is the data access contract for repetitive seasonal flight plans (RPL), their routes
    /// and the season periods.
    /// </summary>
    public interface IDataAccessLayer_RPL
    {
        #region Rpl
        /// <summary>
        /// Для указанной даты выбирает все полные RPL сезона, в котором находится актуальная дата
        /// </summary>
        /// <param name="ActualDate">Актуальная дата, для которой ведется поиск</param>
        List<RPLFlight> GetRPL_CurrentSeason(DateTime ActualDate);

        /// <summary>
        /// Для указанной даты выбирает все полные RPL сезонов, диапазон которых соответствует указанному
        /// </summary>
        /// <param name="ActualDate">Актуальная дата, для которой ведется поиск</param>
        /// <param name="YearFrom">Год, от которого отрисовывать сезона</param>
        /// <param name="YearTo">Год, до которого отрисовывать сезона</param>
        List<RPLFlight> GetRPL_SeasonsInterval(DateTime ActualDate, int YearFrom, int YearTo);

        /// <summary>
        /// Для указанной даты выбирает все полные RPL из диапазона указанных сезонов calendar
        /// </summary>
        /// <param name="ActualDate">Актуальная дата, для которой ведется поиск</param>
        /// <param name="DateFrom">Дата, от которого выбирать записи RPL</param>
        /// <param name="DateTo">Дата, до которого выбирать записи RPL</param>
        List<RPLFlight> GetRPL_DateInterval(DateTime ActualDate, DateTime DateFrom, DateTime DateTo);


        /// <summary>
        /// A broader query with the filter criteria packed into one options object.
        /// </summary>
        List<RPLFlight> GetRPL_ByFilter(RPLFilterOptions Filteroptions);

        /// <summary>
        /// Осуществляет поиск запрошенных рейсов по данным маршрута
        /// </summary>
        int GetRPL_JoinRplRoutes(RPLFlight Rpl);

        /// <summary>
        /// По указанному рейсу возвращает список Routes, по которым отрабатывался данный рейс из PNTHIST в ConvertLogDB
        /// </summary>
        List<Tuple<decimal, string>> GetRPLRoute_RoutesFromStatistic(RPLFlight RPL, decimal? PNTHIST_AS_IN_Gate,decimal? PNTHIST_AS_Out_Gate, int MaxRows);

        /// <summary>
        /// Returns the season record for the current date. The overload below returns the season
        /// that contains a given date.
        /// </summary>
        ZENDALOR.NHibernateModel.Prdrpl GetPRDRPL_CurrentSeason();
        ZENDALOR.NHibernateModel.Prdrpl GetPRDRPL_SeasonAt(DateTime ActualDate);

        #endregion


        #region RPLRoutes
        /// <summary>
        /// Для указанного рейса ищет дополнительные варианты аэродромов полетов
        /// </summary>
        void GetRpl_JoinAlteranteCrafts(RPLFlight Rpl);

        /// <summary>
        /// Проверяет на совпадение аэродромов с аэродромами промежуточных посадок из перечня AirportsOfTechLanding
        /// </summary>
        void GetRplRoute_JoinAirportsOfTechLanding(RPLRoute Route);

        /// <summary>
        /// The overloads take one RPL or a list of them.
        /// </summary>
        void SaveOrUpdateRPL(RPLFlight RPL);
        void SaveOrUpdateRPL(List<RPLFlight> RPLs);
        /// <summary>
        /// Saves the routes under the RPL identified by ID_RPL.
        /// </summary>
        void SaveOrUpdateRPLRoute(decimal ID_RPL, List<RPLRoute> Routes);
        void SaveOrUpdateRPLRoute(RPLRoute RPLRoute);
        int GetPntHist_ForAirport(int ID_AprtHist);
        #endregion

        /// <summary>
        /// Returns the route list for one RPL.
        /// </summary>
        List<RPLRoute> GetFlightRoutes(RPLFlight Rpl);
        ZENDALOR.NHibernateModel.Airlhist GetAirCompany(string AirlineCode);
        List<RPLFile> RPLFile_LoadNonProcessedRPLFiles();

        /// <summary>
        /// Определяем количество полетов суммарно от 1-го до той даты, которую задали (для всех остальных полей записи, сраниваются другие данные
        /// </summary>
        int CountTotalRPLFlyOrders(RPLFlight RPLFlight);
        decimal GetAirportHistID(string AirportCode);
        decimal GetPointHistID(string PointCode);
    }
    #endregion

    public interface IFlightDataProvider
    {
        /// <summary>
        /// Returns a diagnostic record, and the parsed flight information comes back through the
        /// out parameter.
        /// </summary>
        DiagnosticRecord GetFlightData(object source, out FlightInfo info);
    }
}

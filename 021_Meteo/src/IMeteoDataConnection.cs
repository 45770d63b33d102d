/*
 * Declares the operations a meteo data source offers: reading the wind of one grid cell from
 * forecast or climate data, loading the configuration that MeteoSegment needs (configuration id,
 * grid step, cell range, forecast hours, heights, forecast start), and writing stored data and
 * configuration records.
 */
using System;
using System.Collections.Generic;
using Meteo.MeteoCalculation;

namespace Meteo
{
    /// <summary>
    /// Интерфейс MeteoDataConnection
    /// </summary>
    public interface IMeteoDataConnection
    {
        MeteoCellClim GetClimWind(int cellId, decimal altitude, DateTime flyDate, int MConfId, double Dlat, double Dlong);

        MeteoCellData GetDataWind(int cellId, decimal altitude, decimal analysisPeriod, int MConfId, double Dlat, double Dlong);

        double? getGridStep(bool useClimate, ref int mConfId);

        List<int> LoadForecasts(int mConfId);

        List<int> LoadHeights(bool useClim, int mConfId);

        int? loadMconf(bool useClimate);

        /// <summary>
        /// MeteoSegment reads element 0 as the start and element 1 as the end of the forecast time
        /// range.
        /// </summary>
        List<DateTime> selectAnalizRange(ref int mConfId);

        bool LoadMaxMinCellId(bool useClimate, int mConfId, out int minCellId, out int maxCellId);

        /// <summary>
        /// MeteoSegment passes its own fields by reference, so one successful call fills them all;
        /// false makes its configuration load fail.
        /// </summary>
        bool LoadCertainInfo(ref int mConfId, ref int minCellId, ref int maxCellId,
                                    ref List<int> forecasts, ref List<int> heights, ref double gridStep,
                                    ref DateTime dateForecast);
        
        void GetAllMeteo();
        
        void InsertMeteoData(file UV);

        void InsertMeteoDataInf(decimal MC_id, MeteoCellData UV);

        void InsertMeteoClim(file UV);

        void InsertMeteoClimInf(decimal MC_id, MeteoCellClim UV);

        decimal InsertMeteoConfig(file UV);

        decimal InsertMeteoConfig(double GridStep, DateTime? AnalizDate);

        void MeteoConfigUpdate(decimal MC_id);

        void MeteoConfigUpdate(int Error, file UV);




    }
}

/*
 * Runs one tactic-flight correction pass. It loads settings, the map and aircraft types, then
 * fetches uncorrected flights. It applies the SID/STAR step and then the wind correction, and
 * uploads the flights. The loading, the lookups and the upload all share one static
 * NHModelManager.
 */
using System;
using System.Collections.Generic;
using BaseCommonLibrary;

namespace ZENDALOR.TacticFlightsCorrect
{
    public static class TacticFlightsCorrector
    {
        static NHModelManager NHManager = new NHModelManager();

        public static bool RunCorrection()
        {
            Utils.LoadSettings();
            RunSettings.Settings.DetermineOptions();

            Manager.LoadMap();
            AircraftType.LoadTypes();
            List<Flight> flights = TacticFlightsDBWoker.LoadNotCorrectedFlights(NHManager);

            //запускаем SidStarCorrection
            List<Tuple<TimeSpan, int, TimeSpan, int>> sidstarresult = SidStarCalculator.RunCorrectionWithSidStar(flights, NHManager);

            //запускаем MeteoCorrection
            MeteoCorrector.RunCorrectionWithMeteo(flights);

            //перезагрузка полетов в БД
            TacticFlightsDBWoker.UploadCorrectedFlights(NHManager, flights);

            return true;

        }
    }
}

/*
 * Thin pass-throughs to the given NHModelManager: one fetches tactic flights not yet corrected,
 * the other hands the corrected list back for upload.
 */
using System.Collections.Generic;
using BaseCommonLibrary;

namespace ZENDALOR.TacticFlightsCorrect
{
    public static class TacticFlightsDBWoker
    {
        public static List<Flight> LoadNotCorrectedFlights(NHModelManager NHManager)
        {
            return NHManager.GetNotCorrectedTacticFlights();
        }

        public static void UploadCorrectedFlights(NHModelManager NHManager, List<Flight> flightsToUpload)
        {
            NHManager.UploadCorrectedTacticFlights(flightsToUpload);
        }
    }
}

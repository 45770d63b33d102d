/*
 * Looks up SID and STAR procedures through an NHModelManager, which SetLoaderConnect must supply
 * before any other call. Airways are loaded from the database on the first SidStarLoad and then
 * served from the static cache. A failed Open leaves the cache null, so the next call tries again.
 * FindSid and FindStar resolve a runway from the airport name in Latin and Russian
 * transliteration, then ask for the procedure by point name.
 */
using System;
using BaseCommonLibrary;


namespace ZENDALOR.TacticFlightsCorrect
{
    public static class SidStarLoader
    {
        private static NHModelManager _NHManager = null;
        /// <summary>
        /// Holds all airways as of the first successful load; it is not refreshed while the process
        /// runs.
        /// </summary>
        private static EventedList<Airway> _airways = null;

        static SidStarLoader()
        {
            // Загрузка настроечных параметров контроллера.
            Utils.LoadSettings();
        }


        public static void SetLoaderConnect(NHModelManager NHManager)
        {
            _NHManager = NHManager;
        }

        public static Airway SidStarLoad(string Name)
        {
            Map Maptemp;
            int index;
            //Открытие сессии Nhibernate
            if (object.ReferenceEquals(_airways, null))
            {
                Maptemp = new Map();
                if (!_NHManager.Open()) { return null; };
               
                // Procedures are loaded as of the current time, once per process.
                _NHManager.LoadSidStar(Maptemp, DateTime.Now);
                _airways = Maptemp.Airways;
            }
            // Matches on CodeLat only. When no airway matches, FindIndex gives -1 and null is
            // returned.
            index = _airways.FindIndex(a => (a.CodeLat == Name));
            return (index < 0 ? null : _airways[index]);


        }

        public static string FindSid(string airport, string PointName)
        {
            string Airport = Utils.TransliterateToRus(airport, false);
            string AirportEng = Utils.TransliterateToLat(airport);
            string pointName = Utils.TransliterateToRus(PointName, false);
            string pointNameEng = Utils.TransliterateToLat(PointName);
            string runwayid = _NHManager.GetRunWayId(AirportEng, Airport);
            // When no runway is found the result is an empty string, which
            // RunCorrectionWithSidStar treats as no procedure and zero time.
            if (runwayid != string.Empty)
            {
                return _NHManager.GetSidNameByRunWayId(pointNameEng, runwayid, AirportEng);
            }
            else { return string.Empty; }
        }

        public static string FindStar(string airport, string PointName)
        {
            string Airport = Utils.TransliterateToRus(airport, false);
            string AirportEng = Utils.TransliterateToLat(airport);
            string pointName = Utils.TransliterateToRus(PointName, false);
            string pointNameEng = Utils.TransliterateToLat(PointName);
            string runwayid = _NHManager.GetRunWayId(AirportEng, Airport);
            if (runwayid != string.Empty)
            {
                return _NHManager.GetStarNameByRunWayId(pointNameEng, runwayid, AirportEng);
            }
            else { return string.Empty; }
        }

        public static int FindSidStarId(string SidStarName)
        {
                return _NHManager.GetSidStarId(SidStarName);
            }

    }
}

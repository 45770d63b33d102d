using System.Collections.Generic;
using System.Linq;
using Meteo;
using Zentenor.Navigation;

namespace ZENDALOR.TacticFlightsCorrect
{
    public static class MeteoCorrector
    {
        public static bool RunCorrectionWithMeteo(List<Flight> flights)
        {

            var calculator = new Meteo.MeteoCalculation.MeteoSegment(new MeteoDataConnection());
            //<ПЕРЕСЧЕТ ВРЕМЕНИ ПРОХОЖДЕНИЯ ПОЛЕТА С УЧЕТОМ КОРРЕКЦИИ ОТ СКОРОСТИ ВЕТРА>
            foreach (Flight f in flights)
            {
                FlightPlan fpln = f.FlightPlan;
                for (int i = 0; i < fpln.Parts.Count; ++i)
                {
                    FlightPart fp = fpln.Parts[i];
                    // The wind correction uses the altitude and time at the start of each part.
                    double corr = calculator.CalcCorrection(fp.First, fp.Second, (int)fp.First.Altitude, fp.First.Time);
                    // Updates the part time in place, and that change is what gets uploaded later.
                    fp.CalculatePartTime(corr);
                }
            }
            return true;
        //</ПЕРЕСЧЕТ ВРЕМЕНИ ПРОХОЖДЕНИЯ ПОЛЕТА С УЧЕТОМ КОРРЕКЦИИ ОТ СКОРОСТИ ВЕТРА>
        }
    }
}

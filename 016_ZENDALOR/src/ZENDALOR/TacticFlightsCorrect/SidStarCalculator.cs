/*
 * Estimates how long an aircraft takes to fly a departure (SID) or arrival (STAR) procedure, and
 * collects those times with the procedure ids for each flight. RunCorrectionWithSidStar hands the
 * NHModelManager to SidStarLoader and takes the first and last non-airport map points of each plan
 * to find the procedure names. It then calls CalculateTimeSid or CalculateTimeStar for the
 * matching procedure. Both calculators walk the airway's parts through the aircraft category's
 * climb or descent layers, adding distance divided by layer speed. They cap the result at the time
 * the whole route would take at the category's minimum speed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BaseCommonLibrary;

namespace ZENDALOR.TacticFlightsCorrect
{
    public static class SidStarCalculator
    {
        /// <summary>
        /// Runs once, before the class is first used. A load failure is only printed, so the class
        /// still initializes and later calls run with whatever settings and types were loaded.
        /// </summary>
        static SidStarCalculator()
        {
            try
            {
                System.Console.WriteLine("Загрузка данных...");

                Utils.LoadSettings();
                ZENDALOR.AircraftType.LoadTypes();

                System.Console.WriteLine("Все данные загружены!");
            }
            catch (Exception ex)
            {
                Console.WriteLine("Ошибка при загрузке: ");
                Console.WriteLine(ex.Message);
                Console.WriteLine(@"---------------------------------------------------");
                Console.WriteLine(ex);
            }
        }

        public static TimeSpan CalculateTimeSid( string SidrSidIdent, decimal AirCraftId)
        {

            // A running total over all parts that is never reset per part, so its final value
            // covers the whole procedure.
            TimeSpan TimeMove = TimeSpan.Zero;
            List<TimeSpan> AllTimeMove = new List<TimeSpan>();

            #region Описание служебных переменных метода.
            Airway SidrSid;
            AircraftType Aircraft;
            double FullLength;
            AirwaySegment item;
            TimeSpan MinDuration;
            List<AircraftCharacteristicsLayer> list;

            double heightStart = 0;
            double heightEnd;

            double countLenght = 0;

            int k1, k2;
            short IAS;
            #endregion

            ///Загрузка SidStar
            SidrSid = SidStarLoader.SidStarLoad(SidrSidIdent);
            // An unknown ident, or a loader that could not open its connection, gives zero time.
            if (object.ReferenceEquals(SidrSid, null))
                return TimeMove;
            ///Подгрузка типа воздушного судна
            Aircraft = AircraftType.FindType(AirCraftId);
            ///Определение длины SidStar
            FullLength = 0;
            // Every part is summed, including parts without levels that the timing loop skips.
            // With lengths in units per hour of IAS, the factor 3600 yields seconds: a total of 30
            // at MinIAS 150 gives 720 s.
            foreach (var item1 in SidrSid.Parts)
            {
                FullLength = FullLength + item1.Length;
            }
            /// длительность выполнения SidStar на минимальной скорости
            MinDuration = TimeSpan.FromSeconds(FullLength * 3600 / Aircraft.Category.MinIAS);

            ///Загружаем список Снижений ЛА по категории.
            list = Aircraft.Category.Ascend;

            //Расчитываем время до каждого из сегментов SidStar.
            heightStart = 0;
            countLenght = 0;
            try {
                foreach (AirwaySegment item1 in SidrSid.Parts)
                {
                    // Parts with no levels add no time. heightStart is replaced only by a non-zero
                    // MinLevel; otherwise the climb continues from the height reached in the
                    // previous part. Negative values are clamped to 0.
                    if (item1.Levels.Count > 0)
                    {

                        if (item1.Levels[0].MinLevel != 0)
                            heightStart = item1.Levels[0].MinLevel;

                        if (heightStart < 0)
                            heightStart = 0;

                        countLenght = 0;
                        // Each pass covers either the rest of the part inside one climb layer or
                        // the distance to the top of the current layer. The loop repeats until the
                        // covered distance equals the part length, rounded to seven decimals.
                        do
                        {

                            // k1 is the first layer whose half-open range [LevelStart, LevelEnd)
                            // holds the current height.
                            k1 = list.FindIndex(l => l.LevelStart <= heightStart && l.LevelEnd > heightStart);

                            // A non-zero MaxLevel fixes the target height. Otherwise the remaining
                            // distance times the layer gradient is added, capped at the layer top.
                            if (item1.Levels.Count > 0 && item1.Levels[0].MaxLevel != 0)
                                heightEnd = item1.Levels[0].MaxLevel;
                            else
                                heightEnd = Math.Min(heightStart + ((item1.Length - countLenght) * list[k1].Gradient), (double)list[k1].LevelEnd);

                            // Unlike k1, k2 uses an inclusive top. A height exactly at a layer top
                            // therefore still matches that layer when it comes first in the list,
                            // and a climb capped at the top stays in the single-layer branch.
                            k2 = list.FindIndex(l => l.LevelStart <= heightEnd && l.LevelEnd >= heightEnd);
                            // Single-layer case: the rest of the part is flown at one speed, Vk
                            // once the target height reaches Hk, otherwise the layer IAS. The
                            // covered distance is then set to the full length, which ends the
                            // loop.
                            if (k2 == k1)
                            {
                                if (heightEnd >= Aircraft.Category.Hk)
                                    IAS = Aircraft.Category.Vk;
                                else
                                    IAS = list[k1].IAS;

                                TimeMove += TimeSpan.FromSeconds((item1.Length - countLenght) * 3600 / IAS);
                                countLenght = item1.Length;
                            }
                            else
                            {
                                //если начальная и конечная скорости не равны, то расчет ведем по двум уровням действия скоростей.
                                heightEnd = Math.Min(heightStart + ((item1.Length - countLenght) * list[k1].Gradient), (double)list[k1].LevelEnd);

                                // The target is recomputed from the gradient, ignoring MaxLevel,
                                // so only the distance to the current layer top is used. Example
                                // with layers [0,1000) gradient 100 IAS 200 and [1000,2000)
                                // gradient 50 IAS 250, part length 20, MaxLevel 1500, start 0 and
                                // Hk above 1500: the first pass reaches 1000 after 10 units,
                                // adding 10*3600/200 = 180 s. The second pass finds layer two and
                                // adds 10*3600/250 = 144 s, for 324 s in total.
                                countLenght += (heightEnd - heightStart) / list[k1].Gradient;

                                if (heightEnd >= Aircraft.Category.Hk)
                                    IAS = Aircraft.Category.Vk;
                                else
                                    IAS = list[k1].IAS;

                                TimeMove += TimeSpan.FromSeconds(((heightEnd - heightStart) / list[k1].Gradient) * 3600 / IAS);
                                heightStart = heightEnd;
                            }


                        } while (!(Math.Round(countLenght,7) == Math.Round(item1.Length,7)));

                        AllTimeMove.Add(TimeMove);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception stops the walk; the partial TimeMove reached so far still goes
                // into the final comparison.
                Console.WriteLine("Ошибка при точном расчете времени прохода Sid!");
                Console.WriteLine(ex.Message);
                Console.WriteLine(@"---------------------------------------------------");
                Console.WriteLine(ex);
            }

            // The smaller of the two durations is returned, so the result never exceeds the time
            // for the whole route at MinIAS.
            if (MinDuration < TimeMove)
                return MinDuration;
            else
                return TimeMove;
        }

        /// <summary>
        /// Mirrors CalculateTimeSid for arrivals. It uses the descent layers, starts from Hk and
        /// descends instead of climbing. The speed is always the layer IAS, with no switch to Vk.
        /// </summary>
        public static TimeSpan CalculateTimeStar( string StarSidIdent, decimal AirCraftId)
        {
            TimeSpan TimeMove = TimeSpan.Zero;
            List<TimeSpan> AllTimeMove = new List<TimeSpan>();

            #region Описание служебных переменных метода.
            Airway StarSid;
            AircraftType Aircraft;
            double FullLength;
            AirwaySegment item;
            TimeSpan MinDuration;
            List<AircraftCharacteristicsLayer> list;

            double heightStart = 0;
            double heightEnd = 0;

            double countLenght = 0;

            int k1, k2;
            short IAS;
            #endregion

            ///Загрузка SidStar
            StarSid = SidStarLoader.SidStarLoad(StarSidIdent);
            if (object.ReferenceEquals(StarSid, null))
                return TimeMove;
            ///Подгрузка типа воздушного судна
            Aircraft = AircraftType.FindType(AirCraftId);
            ///Определение длины SidStar
            FullLength = 0;
            foreach (var item1 in StarSid.Parts)
            {
                FullLength = FullLength + item1.Length;
            }
            /// длительность выполнения SidStar на минимальной скорости
            MinDuration = TimeSpan.FromSeconds(FullLength * 3600 / Aircraft.Category.MinIAS);

            ///Загружаем список Снижений ЛА по категории.
            list = Aircraft.Category.Descent;

            //Расчитываем время до каждого из сегментов SidStar.
            heightStart = Aircraft.Category.Hk;
            heightEnd = 0;
            countLenght = 0;


            try
            {
                foreach (AirwaySegment item1 in StarSid.Parts)
                {
                    if (item1.Levels.Count > 0)
                    {

                        // A non-zero MaxLevel replaces heightStart. Otherwise the descent
                        // continues from where the previous part ended, which for the first part
                        // is Hk.
                        if (item1.Levels[0].MaxLevel != 0)
                            heightStart = item1.Levels[0].MaxLevel;


                        countLenght = 0;
                        do
                        {
                            //Определяем характеристики снижения.
                            k1 = list.FindIndex(l => l.LevelStart < heightStart && l.LevelEnd >= heightStart);

                            // Layers here are matched as (LevelStart, LevelEnd]. A height that
                            // matches no layer and lies above the first layer's top falls back to
                            // layer 0.
                            if (k1 == -1 && list[0].LevelEnd < heightStart)
                                k1 = 0;

                            // A non-zero MinLevel fixes the target height. Otherwise the remaining
                            // distance times the gradient is subtracted, floored at the layer
                            // bottom.
                            if(item1.Levels.Count>0 && item1.Levels[0].MinLevel != 0)
                            heightEnd = item1.Levels[0].MinLevel;
                            else
                            heightEnd = Math.Max(heightStart - ((item1.Length - countLenght) * list[k1].Gradient), (double)list[k1].LevelStart);

                            k2 = list.FindIndex(l => l.LevelStart < heightEnd && l.LevelEnd >= heightEnd);
                            if (k2 == k1)
                            {
                                IAS = list[k1].IAS;
                                TimeMove += TimeSpan.FromSeconds((item1.Length - countLenght) * 3600 / IAS);
                                countLenght = item1.Length;
                            }
                            else
                            {
                                //если начальная и конечная скорости не равны, то расчет ведем по двум уровням действия скоростей.
                                heightEnd = Math.Max(heightStart - ((item1.Length - countLenght) * list[k1].Gradient), (double)list[k1].LevelStart);

                                // The distance used is the height lost divided by the gradient.
                                // Dropping from 3000 to 2000 with gradient 100 uses 10 units, and
                                // the next pass starts at 2000.
                                countLenght += (heightStart - heightEnd) / list[k1].Gradient;

                                IAS = list[k1].IAS;
                                TimeMove += TimeSpan.FromSeconds(((heightStart - heightEnd) / list[k1].Gradient) * 3600 / IAS);
                                heightStart = heightEnd;
                            }

                        } while (!(Math.Round(countLenght, 7) == Math.Round(item1.Length, 7)));

                        AllTimeMove.Add(TimeMove);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Ошибка при точном расчете времени прохода Star!");
                Console.WriteLine(ex.Message);
                Console.WriteLine(@"---------------------------------------------------");
                Console.WriteLine(ex);
            }

            if (MinDuration < TimeMove)
                return MinDuration;
            else
                return TimeMove;
        }

        
        /// <summary>
        /// Returns one tuple per flight, in input order: (SID time, SID id, STAR time, STAR id).
        /// The flights themselves are not changed here.
        /// </summary>
        public static List<Tuple<TimeSpan, int, TimeSpan, int>> RunCorrectionWithSidStar(List<Flight> flights, NHModelManager NHManager)
        {
            List<Tuple<TimeSpan, int, TimeSpan, int>> result = new List<Tuple<TimeSpan,int,TimeSpan,int>>();
            // This must run before any SidStarLoader lookup, because every lookup goes through the
            // stored manager.
            SidStarLoader.SetLoaderConnect(NHManager);
            string SidIdent, StarIdent, pointName;
            TimeSpan SidTime, StarTime;
            int SIdId, StarId;
            foreach (Flight item in flights)
            {
                //вычисляем Sid для каждого полета.
                var sidPoint = item.FlightPlan.Points.Find(p => (p.Point is MapPoint) && (!(p.Point is Airport)));
                // The first map point that is not an airport is taken as the SID point; further
                // down, FindLast picks the last such point for the STAR.
                pointName = sidPoint != null ? sidPoint.Point.ToString() : null;
                if(item.DepartureAirport!=null && pointName != null)
                    SidIdent = SidStarLoader.FindSid(item.DepartureAirport, pointName);
                else
                SidIdent = "";
                
                // A time is computed only when a name was found and the aircraft type is known;
                // otherwise it is zero.
                if (SidIdent != "")
                    if (!object.ReferenceEquals(item.AircraftType, null))
                        SidTime = CalculateTimeSid(SidIdent, item.AircraftType.Id); 
                    else
                        SidTime = TimeSpan.Zero;
                else
                    SidTime = TimeSpan.Zero;
                
                // The id lookup runs even when SidIdent is empty; what it returns then is decided
                // by NHModelManager.
                SIdId = SidStarLoader.FindSidStarId(SidIdent);

                //вычисляем Star для каждого полета.
                var starPoint = item.FlightPlan.Points.FindLast(p => (p.Point is MapPoint) && (!(p.Point is Airport)));
                pointName = starPoint != null ? starPoint.Point.ToString() : null;
                if(item.ArrivialAirport!=null && pointName != null)
                    StarIdent = SidStarLoader.FindStar(item.ArrivialAirport, pointName);
                else
                    StarIdent = "";
                

                if (StarIdent != "")
                    if (!object.ReferenceEquals(item.AircraftType, null))
                        StarTime = CalculateTimeStar(StarIdent, item.AircraftType.Id); 
                    else
                        StarTime = TimeSpan.Zero;
                else
                    StarTime = TimeSpan.Zero;

                StarId = SidStarLoader.FindSidStarId(StarIdent); 

                result.Add(new Tuple<TimeSpan, int, TimeSpan, int>(SidTime, SIdId, StarTime, StarId));
            }

            return result;
        }




         
    }

}

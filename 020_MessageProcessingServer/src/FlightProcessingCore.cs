/*
 * Builds Flight objects from loaded flight-plan records in parallel and counts invalid flights.
 * RouteCalc gives each FlightInfo to a new RPLFlight with validation switched on and passes the
 * flight to FlightManager.UpdateFlight. It adds the flight to a thread-safe bag whether or not
 * that step succeeds, so a failed plan is kept with an error diagnostic. Shared counters use
 * Interlocked because up to twice the processor count of workers run at once. CalcInvalidsFlights
 * counts flights in the Invalid execute state.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BaseCommonLibrary;
using static BaseCommonLibrary.Utils;
using ZENDALOR;

namespace MessageProcessingServer
{
    /// <summary>
    /// Класс отвечает за обработку предоставленных объектов RPLFlight и расчет всех данных
    /// </summary>
    public static class FlightProcessingCore
    {
        public static int CalcInvalidsFlights(List<Flight> flights)
        {
            int invalidCount = 0;
            // Parallelism is held at 1 or more because ParallelOptions rejects 0, which an empty
            // list would give; e.g. 8 processors and 5 flights give 5 workers.
            System.Threading.Tasks.Parallel.ForEach(flights, new ParallelOptions(){MaxDegreeOfParallelism = Math.Max(1, Math.Min(Environment.ProcessorCount * 2, flights.Count))}, flight =>
            {
                if (flight.ExecuteState == FlightExecuteState.Invalid) 
                {
                    Interlocked.Increment(ref invalidCount);
                }
            });
            return invalidCount;
        }

        /// <summary>
        /// Обработка РПЛ, получение трека и т.д.
        /// </summary>
        /// <param name="flightInfos">Список rpl рейсов</param>
        public static ConcurrentBag<Flight> RouteCalc(List<FlightInfo> flightInfos)
        {
            int allFlightsCount = flightInfos.Count;
            // An empty list gives null rather than an empty bag, and Main checks for that null.
            if (allFlightsCount <= 0)
            {
                return null;
            }

            var flights = new ConcurrentBag<Flight>();
            
            int count = 0;
            int invalidCount = 0;
            // Progress step is a hundredth of the plans and at least 1: 250 plans give 2, 50 plans
            // give 1.
            int dCount = flightInfos.Count / 100;
            dCount = dCount == 0 ? 1 : dCount;
            DateTime start = DateTime.Now;
            ShowProgressHandler.DefaultUpdate(0, string.Format("Обработка {0} РПЛ", allFlightsCount));
            // Unlike CalcInvalidsFlights, this needs no lower clamp, because an empty list has
            // already returned above.
            System.Threading.Tasks.Parallel.ForEach(flightInfos, new ParallelOptions(){MaxDegreeOfParallelism = Math.Min(Environment.ProcessorCount * 2, flightInfos.Count)}, flightInfo =>
            {
                RPLFlight flight = new RPLFlight();
                try
                {
                    flightInfo.ProcessingOptions |= FlightInfoProcessingOptions.Validate;
                    flight.Info = flightInfo;

                    FlightManager.UpdateFlight(flight);
                }
                catch (Exception ex)
                {
                    // The error goes into the flight's diagnostics and the log, and the flight is
                    // still added to the bag below.
                    flight.Diagnostics.Add(DiagnosticType.Error, DiagnosticRecordContent.CannotBuildRoute, ex, "Ошибка расчета плана:" + flightInfo.ToString() + ", RplId=" + flightInfo.Key);
                    Log.Add(ex);
                    Log.Add("Ошибка расчета плана:" + flightInfo.ToString() + ", RplId = " + flightInfo.Key, LogRecordType.Error);
                }
                flights.Add(flight);
                Console.WriteLine(flight.ToString() + " - " +
                    EnumHandler.GetEnumDescription(flight.Diagnostics.Result));
                Console.WriteLine(flight.Diagnostics.ToString());
                Interlocked.Increment(ref count);
                if (flight.Diagnostics.Result == DiagnosticType.Error)
                {
                    Interlocked.Increment(ref invalidCount);
                }
                if (flights.Count % dCount == 0 || flights.Count == allFlightsCount)
                {
                    ShowProgressHandler.DefaultUpdate(count, allFlightsCount, string.Format("Обработка РПЛ ({1}/{0}); Прошло {2} сек.", allFlightsCount, count, (DateTime.Now - start).TotalSeconds.ToString("00")));
                }
            });

            // invalidCount counts flights whose diagnostics ended as Error, not the Invalid
            // execute state that CalcInvalidsFlights counts.
            ShowProgressHandler.DefaultUpdate(100, string.Format("Обработка {0} РПЛ завершена, из них {1} некорректных", allFlightsCount, invalidCount));
            return flights;
        }
    }
}

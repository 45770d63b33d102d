/*
 * Console entry point for a run. It loads settings, picks a loader and an uploader by the first
 * argument, and loads flight-plan records. It then builds flights from them, replaces
 * FlightManager.Flights with the result and uploads it. Each stage logs a numbered step or reports
 * progress, and the run ends early when the loader returns null or no flights are produced. Any
 * exception ends the run in the outer handler, which logs it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BaseCommonLibrary;
using static BaseCommonLibrary.Utils;
using ZENDALOR;
using System.Collections.Concurrent;

namespace MessageProcessingServer
{
    public class Program
    {
        public static void Main(string[] args)
        {
            // uploadFlights is fixed to true, so the upload runs whenever flights exist;
            // commitAfterEvery is passed on to the uploader's inserts.
            bool uploadFlights = true;
            bool commitAfterEvery = false;
            try
            {
                string options = string.Empty;
                foreach (var s in args)
                {
                    options += s + " ";
                }
                options.Trim();
                Log.Add("1.Запуск MessageProcessingServer c аргументами: " + options, LogRecordType.Information);

                Log.Add("1.1.Загрузка настроек", LogRecordType.Information);
                NHModelManager nHManager = LoadAllSettings();
                Log.Add("1.2.Загрузка настроек завершена", LogRecordType.Information);
                
                List<FlightInfo> flightsInfo = null;
                ConcurrentBag<Flight> flights = null;

                //загрузка и ОБРАБОТКА РПЛ
                BaseUploader uploader = null;
                BaseLoader loader = null;

                
				if (args.Length > 0) 
				{
					// RPL and TACTIC need a second argument because both loaders read args[1];
					// with only one argument, the index error ends the run through the outer
					// catch.
					switch (args[0]) 
					{
						case "RPL":
							loader = new SchedLoader(nHManager, args);
                            uploader = new SchedUploader();
							break;
						case "TACTIC":
							loader = new TacticLoader(nHManager, args);
                            uploader = new TacticUploader();
							break;
                        // STRATEG sets no loader, so loader stays null and LoadFlights throws;
                        // the outer catch logs it.
                        case "STRATEG":
                            uploader = new StrategUploader();
                            break;
						default :
							// An unknown mode falls back to SchedLoader, given a date string five
							// days ahead as its second argument, the same as running with no
							// arguments.
							loader = new SchedLoader(nHManager,new string[] {"RPL",DateTime.Now.AddDays(5).ToString()});
                            uploader = new SchedUploader();
							break;
					};
				} else
				{
					loader = new SchedLoader(nHManager, new string[] { "RPL", DateTime.Now.AddDays(5).ToString() });
                    uploader = new SchedUploader();
				}

                ShowProgressHandler.DefaultUpdate(0, "2.Загрузка планов полетов...");
                flightsInfo = loader.LoadFlights();
                // TacticLoader always returns null, so TACTIC runs stop here.
                if (ReferenceEquals(null, flightsInfo))
                {
                    ShowProgressHandler.DefaultUpdate(100, "3.Нет планов для загрузки");
                    return;
                }

                ShowProgressHandler.DefaultUpdate(100, "4.Загрузка планов полетов завершена (" + flightsInfo.Count.ToString() + ")");

                // RouteCalc returns null only for an empty plan list, and that case is checked
                // below.
                flights = FlightProcessingCore.RouteCalc(flightsInfo);
                ShowProgressHandler.DefaultUpdate(100, "5.Обработка планов полетов завершена (" + (ReferenceEquals(null, flights) ? 0 : flights.Count).ToString() + ")");

                if (ReferenceEquals(null, flights))
                {
                    Log.Add("6.Нет полетов для обработки", LogRecordType.Information);
                    return;
                }
                // The processed flights replace any flights already in FlightManager.Flights,
                // which is the list the uploader iterates.
                FlightManager.Flights.Clear();
                FlightManager.Flights.AddRange(flights);
                if (uploadFlights)
                {
                    uploader.upload(uploadFlights, commitAfterEvery, nHManager);
                }
                
                Console.WriteLine("7.Finished");
            }
            catch (Exception ex)
            {
                Log.Add("8.Ошибка работы MessagePricessing", ex);
                // An InvalidOperationException gets an extra data-error record after the general
                // one.
                if (ex is InvalidOperationException)
                    Log.Add("9.Ошибка получения  данных", LogRecordType.Error);
            }
        }

        /// <summary>
        /// Runs before any loader is built, because each loader takes the manager this method
        /// creates.
        /// </summary>
        static NHModelManager LoadAllSettings() 
        {
            Utils.LoadSettings();
            RunSettings.Settings.DetermineOptions();
            Manager.LoadMap();
            AircraftType.LoadTypes();
            NHModelManager nHManager = new NHModelManager();
            return nHManager;
        }
    }
}

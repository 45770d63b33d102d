/*
 * Base for flight-plan loaders: it keeps the model manager and command-line arguments from
 * construction, and LoadFlights returns whatever the subclass's LoadFlightsInfo returns, including
 * null.
 */
using System.Collections.Generic;
using ZENDALOR;

namespace MessageProcessingServer
{
    public abstract class BaseLoader
    {
        protected string[] _args;
        protected NHModelManager _nHManager;

        protected BaseLoader(NHModelManager nHManager, string[] args)
        {
            _nHManager = nHManager;
            _args = args;
        }

        /// <summary>
        /// Получение всех полетов
        /// </summary>
        public List<FlightInfo> LoadFlights()
        {
            return LoadFlightsInfo();
        }

        /// <summary>
        /// Получение информации о всех полетах
        /// </summary>
        public abstract List<FlightInfo> LoadFlightsInfo();
    }
}

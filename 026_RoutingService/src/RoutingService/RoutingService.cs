/*
 * Exposes RPL route analysis over HTTP. A PUT queues a plan and returns its id, and a POST fetches
 * the diagnostics for that id. GET endpoints return the log records and the server's local time.
 */
using System;
using System.Linq;
using System.ServiceModel;
using BaseCommonLibrary;
using RoutingService.Worker;
using ZENDALOR;
using RoutingService.Core;
using System.ServiceModel.Web;
using System.Xml.Serialization;
using System.ServiceModel.Activation;

namespace RoutingService
{
    /// <summary>
    /// Single instance mode creates one service object, so every request shares the same
    /// RplProcessor, its queue and its stored results.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    [ServiceContract]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class RoutingService
    {
        private readonly RplProcessor _rplProcessor;

        public RoutingService()
        {
            _rplProcessor = new RplProcessor();
        }

        [OperationContract]
        [WebInvoke(UriTemplate = "", Method = "PUT")]
        public string AnalizeRoute(RplEntity rplInfo)
        {
            FlightInfo info = new FlightInfo();
            info.BuildFlightInfo(rplInfo);
            // The queue Guid is returned at once; the analysis runs later on the worker thread.
            return _rplProcessor.ProcessFlightInfo(info).ToString();
        }

        [OperationContract]
        [WebInvoke(UriTemplate = "", Method = "POST")]
        public Diagnostics GetAnanlizedInfo(string id)
        {
            // Null when the id is not a Guid or when its analysis has not finished yet.
            return _rplProcessor.GetDiagnosticsInfo(id);
        }

        [OperationContract]
        [WebGet()]
        public string Log()
        {
            return string.Join<LogRecord>(Environment.NewLine, Utils.Log.Records.ToArray());
        }

        [OperationContract]
        [WebGet()]
        public DateTime Ping()
        {
            return DateTime.Now;
        }
    }
}

using System;
using System.ServiceModel.Web;

namespace RoutingServiceHost
{
	// The host's part of IIS and Global.asax, no more: RoutingService at http://127.0.0.1:<port>/Routing
	// (port: first argument, 8733 by default), with the WebServiceHostFactory's web binding, until stdin closes
	// or a line is entered.
	class Program
	{
		static void Main(string[] args)
		{
			string port = args.Length > 0 ? args[0] : "8733";
			using (var host = new WebServiceHost(typeof(RoutingService.RoutingService), new Uri("http://127.0.0.1:" + port + "/Routing")))
			{
				host.Description.Behaviors.Find<System.ServiceModel.Description.ServiceDebugBehavior>().IncludeExceptionDetailInFaults = true;
				host.Open();
				Console.WriteLine("RoutingService: http://127.0.0.1:" + port + "/Routing");
				Console.ReadLine();
			}
		}
	}
}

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
				// Mono writes WCF's own fault for a failed request with an empty namespace and throws, ending the process
				foreach (System.ServiceModel.Dispatcher.ChannelDispatcher d in host.ChannelDispatchers) d.ErrorHandlers.Add(new ErrorText());
				Console.WriteLine("RoutingService: http://127.0.0.1:" + port + "/Routing");
				Console.ReadLine();
			}
		}

		// the failed request's answer: its error as text, status 500
		class ErrorText : System.ServiceModel.Dispatcher.IErrorHandler
		{
			public bool HandleError(Exception error) { return false; }

			public void ProvideFault(Exception error, System.ServiceModel.Channels.MessageVersion version, ref System.ServiceModel.Channels.Message fault)
			{
				fault = System.ServiceModel.Channels.Message.CreateMessage(version, null, (object)error.Message);
				fault.Properties.Add(System.ServiceModel.Channels.HttpResponseMessageProperty.Name, new System.ServiceModel.Channels.HttpResponseMessageProperty { StatusCode = System.Net.HttpStatusCode.InternalServerError });
			}
		}
	}
}
